using System;
using System.Collections.Generic;

namespace RepGestionBase.Replication
{
    /// <summary>The context an automated task works on.</summary>
    public class ContexteReplicateur
    {
        /// <summary>The logs written by the task.</summary>
        public List<SUlogInfo> Logs = new List<SUlogInfo>();
    }
}
