/*
 * Builds an SpRunConfiguration from the console checkbox, reading its Checked state each time
 * Build runs.
 */
using System.Windows.Forms;

namespace NeptuneLauncher.SP
{
    class SpRunConfigurationBuilder
    {
        private CheckBox DisplayConsoleCheckBox;

        public SpRunConfigurationBuilder(CheckBox displayConsoleCheckBox)
        {
            this.DisplayConsoleCheckBox = displayConsoleCheckBox;
        }

        public SpRunConfiguration Build()
        {
            bool displayConsole = DisplayConsoleCheckBox.Checked;

            return new SpRunConfiguration(displayConsole);
        }
    }
}
