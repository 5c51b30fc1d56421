/*
 * Keeps four form controls and, on each Build call, reads their current text and check states into
 * a new RunConfiguration, so the result reflects the form when Build runs, not when the builder
 * was created.
 */
using NeptuneLauncher.Controls;
using System.Windows.Forms;

namespace NeptuneLauncher {
    class RunConfigurationBuilder {

        private TextEditField ServerAddressField;

        private TextEditField PlayerNameField;

        private CheckBox DisplayConsoleCheckBox;

        private CheckBox MaxMeshLodCheckBox;

        public RunConfigurationBuilder(TextEditField serverAddressField, TextEditField playerNameField, CheckBox displayConsoleCheckBox, CheckBox maxLodCheckBox) {
            this.ServerAddressField = serverAddressField;
            this.PlayerNameField = playerNameField;
            this.DisplayConsoleCheckBox = displayConsoleCheckBox;
            this.MaxMeshLodCheckBox = maxLodCheckBox;
        }

        public RunConfiguration Build() {
            var serverAddress = this.ServerAddressField.FieldText;
            var playerName = this.PlayerNameField.FieldText;
            var displayConsole = this.DisplayConsoleCheckBox.Checked;
            var maxMeshLod = this.MaxMeshLodCheckBox.Checked;
            // Debug mode comes from no control and is set to true, so every configuration built
            // here has it on.
            var debugMode = true;
            return new RunConfiguration(serverAddress, playerName, displayConsole, maxMeshLod, debugMode);
        }
    }
}
