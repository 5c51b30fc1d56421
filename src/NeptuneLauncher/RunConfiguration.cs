using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace NeptuneLauncher
{
    /// <summary>
    /// How an edition of the game is started: its arguments and the environment it gets.
    /// </summary>
    abstract class RunConfiguration
    {
        /// <summary>
        /// Not public, so the settings file does not hold it.
        /// </summary>
        protected GameInstallation Game { get; }

        protected RunConfiguration(GameInstallation game)
        {
            this.Game = game;
        }

        public abstract bool Verify();

        public abstract string GetCommandLine();

        public abstract IDictionary<string, string> GetEnvironmentVariables();

        public bool Run()
        {
            if (!Verify())
                return false;

            var psi = new ProcessStartInfo(Game.ExePath, GetCommandLine())
            {
                WorkingDirectory = Game.RootFolder,
                UseShellExecute = false
            };
            foreach (var variable in GetEnvironmentVariables())
                psi.EnvironmentVariables[variable.Key] = variable.Value;

            try
            {
                return Process.Start(psi) != null;
            }
            catch
            {
                MessageBox.Show($"Failed to launch {Game.Info.Name.ToLowerInvariant()}.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
