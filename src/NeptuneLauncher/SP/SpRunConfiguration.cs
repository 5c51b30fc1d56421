/*
 * Singleplayer launch settings for the Singleplayer installation. Verify offers the updater when
 * the installed version differs from the latest one. GetCommandLine emits only the console flag,
 * and GetEnvironmentVariables passes the hostname remaps as multiplayer does.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;

namespace NeptuneLauncher.SP
{
    class SpRunConfiguration : RunConfiguration
    {
        public bool DisplayConsole;

        public SpRunConfiguration() : base(GameInstallation.Singleplayer)
        {
            DisplayConsole = false;
        }

        public SpRunConfiguration(bool displayConsole) : this()
        {
            DisplayConsole = displayConsole;
        }

        public override bool Verify()
        {
            // Same version check as multiplayer, but here updating is optional.
            if (File.Exists(Game.UpdaterExePath) && Game.TryReadData(out var data) && data.CurrentVersion != Game.Info.LatestVersion)
            {
                var result = MessageBox.Show(
                    $"Current version: {data.CurrentVersion}" +
                    $"\nLatest version: {Game.Info.LatestVersion}" +
                    "\n\nWould you like to launch the updater instead?", "Singleplayer update available", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                if (result == DialogResult.Yes)
                {
                    var psi = new ProcessStartInfo
                    {
                        FileName = Game.UpdaterExePath,
                        WorkingDirectory = Game.RootFolder,
                        Verb = "runas"
                    };

                    Process p = null;
                    try
                    {
                        // Start errors, including a declined elevation prompt, end up as a null
                        // process.
                        p = Process.Start(psi);
                    }
                    catch { }

                    if (p == null)
                        MessageBox.Show("Failed to launch SP updater.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // Only Yes stops the launch, whether or not the updater started; No falls
                    // through to true and the game starts on the installed version.
                    return false;
                }
            }

            return true;
        }

        public override string GetCommandLine()
        {
            var cmd = new CommandLineBuilder();
            
            cmd.AddBoolParam("console", DisplayConsole);

            return cmd.ToString();
        }

        public override IDictionary<string, string> GetEnvironmentVariables()
        {
            var instance = Settings.GetInstance();

            return new Dictionary<string, string>
            {
                ["HostnameRemaps"] = Utils.ToHostnameRemapString(instance.HostnameRemaps)
            };
        }
    }
}
