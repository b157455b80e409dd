/*
 * Runs the grand total task twice on a fresh SQLite database in a temporary folder. The first run
 * must close each past month with debits, write one log line per month and put a link in the
 * notice. The second run must find every month already closed, so it writes no log and no link,
 * and the table keeps one row per month.
 */
using System;
using System.IO;
using evroBex;
using Microsoft.Data.Sqlite;
using RepGestionBase.Replication;
using Xunit;

namespace tests
{
    /// <summary>The grand total task, run as the robot runs it, on a temporary database.</summary>
    public class GrandTotalPeriodeTests
    {
        [Fact]
        public void ClotureLesMoisPassesUneSeuleFois()
        {
            var dossier = Directory.CreateTempSubdirectory().FullName;
            var baseDeDonnees = Path.Combine(dossier, "ventes.db");
            // The debit dates are built from today's date, so the test holds on any day. The
            // current-month row is on or after this first day and is never totalled.
            var debutMois = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            var moisPasse = debutMois.AddMonths(-1).ToString("yyyy-MM");
            var moisAvant = debutMois.AddMonths(-2).ToString("yyyy-MM");
            string notice;
            using (var ctx = new ContexteReplicateur(baseDeDonnees))
            {
                var insertion = ctx.Connexion.CreateCommand();
                // Sums are made in cents: 1010 + 20 = 1030 gives 10.30 for the older month, and 10
                // + 20 = 30 gives 0.30 for the last one. The time in '-28 18:30:00' has no effect,
                // because only the first seven characters (the month) are grouped.
                insertion.CommandText = "INSERT INTO Debit (DateDebit, Montant) VALUES ($avant || '-03', 10.10), ($avant || '-28 18:30:00', 0.20), ($passe || '-15', 0.10), ($passe || '-16', 0.20), ($courant, 99)";
                insertion.Parameters.AddWithValue("$avant", moisAvant);
                insertion.Parameters.AddWithValue("$passe", moisPasse);
                insertion.Parameters.AddWithValue("$courant", DateTime.Today.ToString("yyyy-MM-dd"));
                insertion.ExecuteNonQuery();
                notice = new TacheCronArgsGrandTotalPeriode().Executer(ctx).Message;
            }
            Assert.Contains("<a href=", notice);
            var log = Directory.GetFiles(dossier, "*.log");
            Assert.Equal(new[] { moisAvant + " : 10.30", moisPasse + " : 0.30" }, File.ReadAllLines(Assert.Single(log)));

            // Reopening the file runs the table script again, and the rows of the first run are
            // still there.
            using (var ctx = new ContexteReplicateur(baseDeDonnees))
            {
                notice = new TacheCronArgsGrandTotalPeriode().Executer(ctx).Message;
                Assert.DoesNotContain("<a href=", notice);
                var lecture = ctx.Connexion.CreateCommand();
                lecture.CommandText = "SELECT Mois || '=' || Total FROM GrandTotalPeriode ORDER BY Mois";
                using (var lignes = lecture.ExecuteReader())
                {
                    Assert.True(lignes.Read());
                    Assert.Equal(moisAvant + "=10.3", lignes.GetString(0));
                    Assert.True(lignes.Read());
                    Assert.Equal(moisPasse + "=0.3", lignes.GetString(0));
                    Assert.False(lignes.Read());
                }
            }
            // Pooled connections keep the database file open after Dispose. Clearing the pools
            // releases the file so that the folder can be deleted.
            SqliteConnection.ClearAllPools();
            Directory.Delete(dossier, true);
        }
    }
}
