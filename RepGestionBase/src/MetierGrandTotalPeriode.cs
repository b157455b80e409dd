using System;
using RepGestionBase.Replication;
using ralrifen_Systeme.Utilitaire.CronTache;

namespace RepMetier.Metier
{
    /// <summary>The grand total of each closed month.</summary>
    public static class MetierGrandTotalPeriode
    {
        public static void ArchivageAuto(ContexteReplicateur ctx, CronTacheRunOutArgs OutArgs)
        {
            throw new NotImplementedException();
        }
    }
}
