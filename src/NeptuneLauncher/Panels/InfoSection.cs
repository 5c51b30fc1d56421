/*
 * Groups a panel with its left, middle and right labels, so InfoPanel can handle the name and
 * status rows alike, hiding both side labels or recoloring all three texts in one call.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NeptuneLauncher.Panels
{
    class InfoSection
    {
        public Panel Panel { get; }
        public Label LeftLabel { get; }
        public Label MiddleLabel { get; }
        public Label RightLabel { get; }

        public InfoSection(Panel panel, Label leftLabel, Label middleLabel, Label rightLabel)
        {
            this.Panel = panel;

            this.LeftLabel = leftLabel;
            this.MiddleLabel = middleLabel;
            this.RightLabel = rightLabel;
        }

        public void HideSideLabels()
        {
            this.LeftLabel.Visible = false;
            this.RightLabel.Visible = false;
        }

        public void SetTextColors(Color color)
        {
            LeftLabel.ForeColor = color;
            MiddleLabel.ForeColor = color;
            RightLabel.ForeColor = color;
        }
    }
}
