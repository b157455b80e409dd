using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace RepGestionBase
{
    /// <summary>An entry of the logs of a task: the log file that the run wrote.</summary>
    public class SUlogInfo
    {
        /// <summary>The full path of the log file.</summary>
        public readonly string Fichier;

        /// <summary>Creates the entry of a log file.</summary>
        /// <param name="fichier">The path of the log file.</param>
        public SUlogInfo(string fichier)
        {
            Fichier = Path.GetFullPath(fichier);
        }

        /// <summary>Gives the entry in the logs.</summary>
        /// <param name="logs">The logs of a run.</param>
        /// <returns>The last entry, or null when the run logged nothing.</returns>
        public static SUlogInfo GetUlogInfo(List<SUlogInfo> logs)
        {
            return logs.LastOrDefault();
        }

        /// <summary>Gives an HTML link to the log file.</summary>
        public string GetLien()
        {
            return "<a href=\"" + new Uri(Fichier).AbsoluteUri + "\">" + WebUtility.HtmlEncode(Path.GetFileName(Fichier)) + "</a>";
        }
    }
}
