using RepGestionBase.Replication;

namespace ralrifen_Systeme.Utilitaire.CronTache
{
    /// <summary>What an automated task gives back when it has run.</summary>
    public class CronTacheRunOutArgs
    {
        /// <summary>The HTML notice sent to the recipient of the task.</summary>
        public string Message;
    }

    /// <summary>An automated task, run by the task robot, whose arguments are of type T.</summary>
    public abstract class CronTacheWithArgs<T>
    {
        /// <summary>Runs the task.</summary>
        /// <param name="ctx">The context the task works on.</param>
        /// <returns>What the task gives back.</returns>
        public CronTacheRunOutArgs Executer(ContexteReplicateur ctx)
        {
            var OutArgs = new CronTacheRunOutArgs();
            Run(ctx, OutArgs);
            return OutArgs;
        }

        /// <summary>The work of the task.</summary>
        protected abstract void Run(ContexteReplicateur ctx, CronTacheRunOutArgs OutArgs);
    }
}
