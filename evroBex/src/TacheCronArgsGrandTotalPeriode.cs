/*
 * Defines a scheduled task that first runs the automatic archiving for period grand totals, then
 * builds an HTML message and hands it back through the run's output arguments.
 */
using System.Text;

using System.Net.Mail;


using Microsoft.Win32;


using RepGestionBase;
using RepGestionBase.Config;
using RepGestionBase.Metier;

using RepMetier.Metier;

using RepCommon;
using RepGestionBase.Replication;
using ralrifen_Systeme.Utilitaire;
using ralrifen_Systeme.Utilitaire.CronTache;
using Parametre;
using ralrifen_Systeme;
using torbeZo;
using LoadResources;
using evroBex.Exposition;


namespace evroBex
{
    public class TacheCronArgsGrandTotalPeriode : CronTacheWithArgs<CronArgsGrandTotalPeriode>
    {
        protected override void Run(ContexteReplicateur ctx, CronTacheRunOutArgs OutArgs)
        {
            // Archiving runs before the message is built, so the log link appended below can
            // reflect this run.
            MetierGrandTotalPeriode.ArchivageAuto(ctx, OutArgs);

            var Mess = new StringBuilder();

            Mess.AppendLine("<p class=\"hello\">");
            Mess.AppendLine(LoadPack.Translate("Bonjour,"));
            Mess.AppendLine("</p>");
            Mess.AppendLine("<p>");
            Mess.AppendLine(LoadPack.StringFormat("Vous recevez ce message car vous êtes marqué comme étant le destinataire d'une tâche automatisée {0} consistant à produire un export de données.", LoadPack.ProductName));
            Mess.AppendLine("</p>");

            Mess.AppendLine(LoadPack.Translate("Voici la liste des mois clôturés :"));

            // The log link is added only when GetUlogInfo returns an object for ctx.Logs;
            // otherwise the heading is followed directly by the empty paragraph.
            if (SUlogInfo.GetUlogInfo(ctx.Logs) != null)
            {
                Mess.AppendLine(SUlogInfo.GetUlogInfo(ctx.Logs).GetLien());
            }
            Mess.AppendLine("<p>");
            Mess.AppendLine("</p>");

            Mess.AppendLine("<p class=\"sign\">");
            Mess.AppendLine(LoadPack.Translate("Le robot de tâches automatisées."));
            Mess.AppendLine("</p>");

            // The finished HTML string is the task's only output to its caller.
            OutArgs.Message = Mess.ToString();
        }
    }
}
