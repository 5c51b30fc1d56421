/*
 * Entry point of the launcher. It hooks embedded-assembly resolution first, finishes a self-update
 * when update0 is set, and then runs Form1 on an STA thread. It also declares the status kinds,
 * the launcher modes and the constants that InfoPanel displays.
 */
using Costura;
using NeptuneLauncher.MP;
using NeptuneLauncher.Panels;
using NeptuneLauncher.SP;
using System;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace NeptuneLauncher
{
    static class Launcher
    {
        [STAThread]
        static void Main()
        {
            // Must run before any code touches an embedded dependency, or loading that dependency
            // fails.
            AssemblyLoader.Attach();

            // Started by Form1.UpdateLauncherAsync after a download: update0 names the old
            // executable, which this one replaces once the old process has exited.
            string oldExeName = Environment.GetEnvironmentVariable("update0");
            if (!string.IsNullOrEmpty(oldExeName))
            {
                // Copying fails while the old executable is still locked. Twenty tries with 250 ms
                // pauses wait up to about 5 seconds, after which the launcher starts anyway.
                for (int attempt = 0; attempt < 20; attempt++)
                {
                    try
                    {
                        File.Copy(Assembly.GetEntryAssembly().Location, oldExeName, true);
                        break;
                    }
                    catch { Thread.Sleep(250); }
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }

    public enum StatusType
    {
        Normal,
        Working,
        Warning,
        Failure
    }

    public static class Constants
    {
        public const LauncherMode LAUNCHER_MODE = LauncherMode.Normal;
        /// <summary>
        /// InfoPanel shows this as the number after L in the version string.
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
