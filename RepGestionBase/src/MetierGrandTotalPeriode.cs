using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using RepGestionBase;
using RepGestionBase.Replication;
using ralrifen_Systeme.Utilitaire.CronTache;

namespace RepMetier.Metier
{
    /// <summary>The grand total of each closed month.</summary>
    public static class MetierGrandTotalPeriode
    {
        /// <summary>
        /// Closes every month before the current one that has debits and no grand total yet: the sum
        /// of its debits is archived, and the months closed are written to a log file beside the
        /// database, added to the logs of the context.
        /// </summary>
        /// <param name="ctx">The context of the task.</param>
        /// <param name="OutArgs">What the task gives back.</param>
        public static void ArchivageAuto(ContexteReplicateur ctx, CronTacheRunOutArgs OutArgs)
        {
            var totaux = new List<string>();
            var lecture = ctx.Connexion.CreateCommand();
            // Amounts are summed in cents so that the total is exact.
            lecture.CommandText = "SELECT substr(DateDebit, 1, 7) AS Mois, SUM(CAST(ROUND(Montant * 100) AS INTEGER)) FROM Debit"
                + " WHERE DateDebit < $debutMois AND substr(DateDebit, 1, 7) NOT IN (SELECT Mois FROM GrandTotalPeriode)"
                + " GROUP BY Mois ORDER BY Mois";
            lecture.Parameters.AddWithValue("$debutMois", DateTime.Today.ToString("yyyy-MM-01", CultureInfo.InvariantCulture));
            var ecriture = ctx.Connexion.CreateCommand();
            ecriture.CommandText = "INSERT INTO GrandTotalPeriode (Mois, Total) VALUES ($mois, $total)";
            using (var lignes = lecture.ExecuteReader())
            {
                while (lignes.Read())
                {
                    var mois = lignes.GetString(0);
                    var total = lignes.GetInt64(1) / 100m;
                    ecriture.Parameters.Clear();
                    ecriture.Parameters.AddWithValue("$mois", mois);
                    ecriture.Parameters.AddWithValue("$total", total);
                    ecriture.ExecuteNonQuery();
                    totaux.Add(mois + " : " + total.ToString("0.00", CultureInfo.InvariantCulture));
                }
            }
            if (totaux.Count == 0)
                return;
            var fichier = Path.Combine(Path.GetDirectoryName(ctx.Connexion.DataSource), "GrandTotalPeriode_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log");
            File.WriteAllLines(fichier, totaux);
            ctx.Logs.Add(new SUlogInfo(fichier));
        }
    }
}
