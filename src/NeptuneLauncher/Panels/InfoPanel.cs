/*
 * Drives the main form's info area: a name section, a separator and a status section. The
 * constructor picks the layout by whether a multiplayer token exists. Without a token, only the
 * status section shows and the form shrinks to fit. With a token, the name section greets the user
 * and becomes the main section, which holds the version and mode labels. SetStatus recolors the
 * status section by kind, and TryHideStatus can remove the status section once.
 */
using System.Windows.Forms;

namespace NeptuneLauncher.Panels
{
    class InfoPanel
    {
        public InfoSection NameSection { get; }
        public Label SectionSeperator { get; }
        public InfoSection StatusSection { get; }

        /// <summary>
        /// These go through MainSection, so they are the name section's labels when a token exists
        /// and the status section's otherwise.
        /// </summary>
        public Label LeftLabel => MainSection.LeftLabel;
        public Label RightLabel => MainSection.RightLabel;

        public Panel MainPanel => MainSection.Panel;
        public InfoSection MainSection { get; }

        public Form Form { get; }

        /// <summary>
        /// True only while both sections are visible; TryHideStatus uses it so the form is shrunk
        /// at most once.
        /// </summary>
        bool extended;

        public InfoPanel(Form form, InfoSection firstSection, Label sectionSeperator, InfoSection secondSection)
        {
            this.Form = form;

            this.NameSection = firstSection;
            this.SectionSeperator = sectionSeperator;
            this.StatusSection = secondSection;

            var token = MultiplayerTokenData.GetInstance();

            if (token == null)
            {
                MainSection = StatusSection;

                SectionSeperator.Visible = false;
                NameSection.Panel.Visible = false;

                // Shrinks the form by the hidden panel's height plus the separator's height.
                form.Height -= NameSection.Panel.Height + SectionSeperator.Height;
                extended = false;
            }
            else
            {
                MainSection = NameSection;
                // The version and mode labels move to the name section, so the status section's
                // side labels are hidden.
                StatusSection.HideSideLabels();
                NameSection.MiddleLabel.Text = $"Hello {token.PersonaName}! [ID: {token.AccountId}]";
                extended = true;
            }

            UpdateVersionStr();
            UpdateLauncherModeStr();
        }

        public void UpdateVersionStr()
        {
            var instance = Settings.GetInstance();
            // Example: launcher version 10, multiplayer version 3 and singleplayer version 5 give
            // #L10M3S5.
            RightLabel.Text = $"#L{Constants.LAUNCHER_VERSION}M{instance.CurrentMpVersion}S{instance.CurrentSpVersion}";
            // Right-aligns the label with a 4-pixel margin, using its width after the new text has
            // been set.
            RightLabel.Left = MainPanel.Width - RightLabel.Width - 4;
        }

        public void UpdateLauncherModeStr()
        {
            LauncherMode mode = Constants.LAUNCHER_MODE;

            switch (mode)
            {
                case LauncherMode.Normal:
                    // Normal mode leaves the label empty, so no mode tag is shown.
                    LeftLabel.Text = "";
                    break;

                case LauncherMode.Preview:
                    LeftLabel.Text = "Preview";
                    break;

                case LauncherMode.Test:
                    LeftLabel.Text = "Test";
                    break;

                case LauncherMode.Development:
                    LeftLabel.Text = "Development";
                    break;
            }
        }

        /// <summary>
        /// Sets the text first, then the panel background and one matching text color for all three
        /// labels, according to the status kind.
        /// </summary>
        public void SetStatus(string msg, StatusType statusType = StatusType.Normal)
        {
            StatusSection.MiddleLabel.Text = msg;

            switch (statusType)
            {
                case StatusType.Failure:
                    StatusSection.Panel.BackColor = System.Drawing.Color.Red;
                    StatusSection.SetTextColors(System.Drawing.Color.White);
                    break;

                case StatusType.Warning:
                    StatusSection.Panel.BackColor = System.Drawing.Color.Yellow;
                    StatusSection.SetTextColors(System.Drawing.Color.Black);
                    break;

                case StatusType.Working:
                    StatusSection.Panel.BackColor = System.Drawing.Color.DarkOrange;
                    StatusSection.SetTextColors(System.Drawing.Color.White);
                    break;

                case StatusType.Normal:
                    StatusSection.Panel.BackColor = System.Drawing.Color.FromArgb(unchecked((int)0xFF00E652));
                    StatusSection.SetTextColors(System.Drawing.Color.Black);
                    break;
            }
        }

        /// <summary>
        /// Does nothing and returns false once the status section is hidden, or when the name
        /// section was never shown, since the status section is then the only one left.
        /// </summary>
        public bool TryHideStatus()
        {
            if (!extended) return false;

            StatusSection.Panel.Visible = false;
            Form.Height -= StatusSection.Panel.Height;

            extended = false;

            return true;
        }
    }
}
