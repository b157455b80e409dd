using RepGestionBase.Config;

namespace RepGestionBase
{
    /// <summary>The business context of the program: the settings of the user.</summary>
    public class ContexteMetier
    {
        public UserParams UserParams = new UserParams();
    }
}

namespace RepGestionBase.Config
{
    /// <summary>The settings of the user.</summary>
    public class UserParams
    {
        public LocalComportement LocalComportement = new LocalComportement();
    }

    /// <summary>How the program behaves on this workstation.</summary>
    public class LocalComportement
    {
        /// <summary>Whether towns are located through the maps service.</summary>
        public bool AutoLocalisation;
    }
}
