/*
 * Wraps a caption label, an info glyph and a text box as one input; each property passes straight
 * through to the inner label, text box or tooltip, and the glyph shows only while a hint is set.
 */
using System.Windows.Forms;

namespace NeptuneLauncher.Controls
{
    public partial class TextEditField : UserControl
    {
        public TextEditField()
        {
            InitializeComponent();
        }

        public string FieldName { get => fieldHint.Text; set => fieldHint.Text = value; }
        public string FieldText { get => field.Text; set => field.Text = value; }

        public string Hint
        {
            get => toolTip1.GetToolTip(hintLabel);
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    hintLabel.Visible = true;
                    toolTip1.SetToolTip(hintLabel, value);
                }
                else
                {
                    // A null or empty hint hides the glyph and clears the tooltip, so Hint then
                    // reads back as an empty string.
                    hintLabel.Visible = false;
                    toolTip1.RemoveAll();
                }
            }
        }

        public int MaxLength { get => field.MaxLength; set => field.MaxLength = value; }
    }
}
