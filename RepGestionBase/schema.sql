-- The sales, and the archive of the grand total of each closed month (Mois: YYYY-MM).
CREATE TABLE IF NOT EXISTS Debit (DateDebit TEXT NOT NULL, Montant NUMERIC NOT NULL);
CREATE TABLE IF NOT EXISTS GrandTotalPeriode (Mois TEXT PRIMARY KEY, Total NUMERIC NOT NULL);
