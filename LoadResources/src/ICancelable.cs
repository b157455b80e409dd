namespace LoadResources
{
    /// <summary>Object that can request to be cancelled.</summary>
    public interface ICancelable
    {
        /// <summary>Checks if the process should stops.</summary>
        void CancelCheck();
    }
}
