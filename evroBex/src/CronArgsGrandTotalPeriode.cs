namespace evroBex
{
    /// <summary>Arguments of the automated task that archives the grand total of each closed month.</summary>
    public class CronArgsGrandTotalPeriode
    {
    }
}
