using System;
using System.Collections.Generic;

namespace RepGestionBase
{
    /// <summary>An entry of the logs of a task.</summary>
    public class SUlogInfo
    {
        public static SUlogInfo GetUlogInfo(List<SUlogInfo> logs)
        {
            throw new NotImplementedException();
        }

        public string GetLien()
        {
            throw new NotImplementedException();
        }
    }
}
