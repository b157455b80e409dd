using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;

namespace RepGestionBase.Replication
{
    /// <summary>The context an automated task works on: the open database and the logs of the run.</summary>
    public class ContexteReplicateur : IDisposable
    {
        /// <summary>The open SQLite database.</summary>
        public readonly SqliteConnection Connexion;
        /// <summary>The logs written by the task.</summary>
        public readonly List<SUlogInfo> Logs = new List<SUlogInfo>();

        /// <summary>Opens the database, and makes the tables of schema.sql where they are missing.</summary>
        /// <param name="chemin">The path of the database file.</param>
        public ContexteReplicateur(string chemin)
        {
            Connexion = new SqliteConnection("Data Source=" + chemin);
            Connexion.Open();
            using (var commande = Connexion.CreateCommand())
            {
                commande.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql"));
                commande.ExecuteNonQuery();
            }
        }

        /// <summary>Closes the database.</summary>
        public void Dispose()
        {
            Connexion.Dispose();
        }
    }
}
