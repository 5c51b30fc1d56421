/*
 * Multiplayer launch settings for the Multiplayer installation. Verify blocks the launch when the
 * installed version differs from the latest one and offers to start the updater elevated.
 * GetCommandLine turns the three flags into boolean parameters. GetEnvironmentVariables passes the
 * saved hostname remaps as HostnameRemaps.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;

namespace NeptuneLauncher.MP
{
    class MpRunConfiguration : RunConfiguration
    {
        public bool DisplayConsole;
        public bool MaxMeshLod;
        public bool RunMultipleGameInstances;

        /// <summary>
        /// Defaults are no console, no max mesh LOD and multiple instances allowed. The
        /// three-argument constructor chains here, so the base always gets the Multiplayer
        /// installation.
        /// </summary>
        public MpRunConfiguration() : base(GameInstallation.Multiplayer)
        {
            DisplayConsole = false;
            MaxMeshLod = false;
            RunMultipleGameInstances = true;
        }

        public MpRunConfiguration(bool displayConsole, bool maxMeshLod, bool runMultipleGameInstances) : this()
        {
            DisplayConsole = displayConsole;
            MaxMeshLod = maxMeshLod;
            RunMultipleGameInstances = runMultipleGameInstances;
        }

        public override bool Verify()
        {
            // Any difference counts, not only an older version. Without an updater executable or
            // readable data, the check is skipped and the launch goes ahead.
            if (File.Exists(Game.UpdaterExePath) && Game.TryReadData(out var data) && data.CurrentVersion != Game.Info.LatestVersion)
            {
                var result = MessageBox.Show(
                    $"Current version: {data.CurrentVersion}" +
                    $"\nLatest version: {Game.Info.LatestVersion}" +
                    "\n\nYou will need to update the multiplayer to the latest version of the game in order to play." +
                    "\nDo you want to update the game now?", "Multiplayer update required", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                if (result == DialogResult.Yes)
                {
                    // The runas verb asks Windows to start the updater elevated, with the game
                    // root as its working directory.
                    var psi = new ProcessStartInfo
                    {
                        FileName = Game.UpdaterExePath,
                        WorkingDirectory = Game.RootFolder,
                        Verb = "runas"
                    };

                    Process p = null;
                    try
                    {
                        // Start errors, such as a declined elevation prompt, are swallowed and
                        // show up only as the null check below.
                        p = Process.Start(psi);
                    }
                    catch { }

                    if (p == null)
                        MessageBox.Show("Failed to launch MP updater.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Returned whether the user picks Yes or No, so the game never starts while the
                // versions differ; in SpRunConfiguration, No still launches.
                return false;
            }
            
            return true;
        }

        public override string GetCommandLine()
        {
            var cmd = new CommandLineBuilder();

            cmd.AddBoolParam("runMultipleGameInstances", RunMultipleGameInstances);
            cmd.AddBoolParam("console", DisplayConsole);
            cmd.AddBoolParam("maxMeshLod", MaxMeshLod);

            return cmd.ToString();
        }

        public override IDictionary<string, string> GetEnvironmentVariables()
        {
            var instance = Settings.GetInstance();

            // Built fresh from the current settings on every call, so remap changes apply at the
            // next launch.
            return new Dictionary<string, string>
            {
                ["HostnameRemaps"] = Utils.ToHostnameRemapString(instance.HostnameRemaps)
            };
        }
    }
}
