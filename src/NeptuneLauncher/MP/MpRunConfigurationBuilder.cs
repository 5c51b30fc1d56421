/*
 * Builds an MpRunConfiguration from two checkboxes, reading their Checked state when Build is
 * called rather than at construction. Running multiple game instances is always enabled.
 */
using System.Windows.Forms;

namespace NeptuneLauncher.MP
{
    class MpRunConfigurationBuilder
    {
        private CheckBox DisplayConsoleCheckBox;
        private CheckBox MaxMeshLodCheckBox;

        public MpRunConfigurationBuilder(CheckBox displayConsoleCheckBox, CheckBox maxLodCheckBox)
        {
            this.DisplayConsoleCheckBox = displayConsoleCheckBox;
            this.MaxMeshLodCheckBox = maxLodCheckBox;
        }

        public MpRunConfiguration Build()
        {
            bool displayConsole = DisplayConsoleCheckBox.Checked;
            bool maxLod = MaxMeshLodCheckBox.Checked;
            bool runMultipleGameInstances = true;

            return new MpRunConfiguration(displayConsole, maxLod, runMultipleGameInstances);
        }
    }
}
