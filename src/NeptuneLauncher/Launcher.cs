using Costura;
using NeptuneLauncher.MP;
using NeptuneLauncher.Panels;
using NeptuneLauncher.SP;
using System.Security.Principal;
using System.Windows.Forms;

namespace NeptuneLauncher
{
    public enum StatusType
    {
        Normal,
        Working,
        Warning,
        Failure
    }

    public static class Constants
    {
        /// <summary>
        /// Fixed at build time. InfoPanel turns it into the left label text, which is blank for
        /// Normal.
        /// </summary>
        public const LauncherMode LAUNCHER_MODE = LauncherMode.Normal;
        /// <summary>
        /// Shown as the number after "#L" in the version string.
        /// </summary>
        public const int LAUNCHER_VERSION = 10;
    }

    public enum LauncherMode
    {
        Normal,
        Preview,
        Test,
        Development
    }
}
