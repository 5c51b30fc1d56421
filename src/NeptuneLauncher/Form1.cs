/*
 * Runs the launcher's main window. The constructor restores saved options and builds the status
 * panel. OnFormLoad then finds the game, checks the installed patches, fetches the online
 * configuration, may update the launcher itself, downloads any game patches, and only after all
 * that enables the play buttons. All of these steps share one Settings instance, and every
 * persisted change goes through its Save. The launch buttons build a run configuration from the
 * checkboxes, save it, start the game and briefly show a "started" state.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using NeptuneLauncher.MP;
using NeptuneLauncher.SP;
using NeptuneLauncher.Panels;
using System.Net.Http;
using System.IO.Compression;
using System.IO;

namespace NeptuneLauncher
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shared settings instance from Settings.GetInstance. Changes to it persist only when Save
        /// is called.
        /// </summary>
        private Settings settings;
        /// <summary>
        /// One client is reused for the config fetch, the launcher download and both patch
        /// downloads.
        /// </summary>
        private HttpClient httpClient;

        /// <summary>
        /// Built at the end of the constructor. Every status message in OnFormLoad and the download
        /// methods goes through it.
        /// </summary>
        private InfoPanel info;

        /// <summary>
        /// Both builders hold the same displayConsoleCheckBox. They read checkbox state when Build
        /// is called, not when they are constructed.
        /// </summary>
        private MpRunConfigurationBuilder MP_RunConfigBuilder;
        private SpRunConfigurationBuilder SP_RunConfigBuilder;

        /// <summary>
        /// Each value maps to one text and enabled pair in SetMpButtonStatus and SetSpButtonStatus.
        /// Only Enabled_Normal leaves a button clickable.
        /// </summary>
        private enum ButtonStatus
        {
            Disabled_NotInstalled,
            Enabled_Normal,
            Disabled_Normal,
            Disabled_Launched
        }

        public Form1()
        {
            InitializeComponent();

            joinDiscordLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;

            // Both buttons stay disabled until OnFormLoad has finished every check. Any early
            // return there leaves them disabled.
            SetSpButtonStatus(ButtonStatus.Disabled_Normal);
            SetMpButtonStatus(ButtonStatus.Disabled_Normal);

            httpClient = new HttpClient();

            MP_RunConfigBuilder = new MpRunConfigurationBuilder(displayConsoleCheckBox, maxMeshLodCheckBox);
            SP_RunConfigBuilder = new SpRunConfigurationBuilder(displayConsoleCheckBox);
            
            // Must be loaded before UpdateUI, which reads it.
            settings = Settings.GetInstance();

            UpdateUI();

            // Two status rows built from the designer's controls: the top row is infoPanel and the
            // lower row is infoPanel2.
            InfoSection infoSec1 = new InfoSection(infoPanel, launcherModeLabel, messageLabel, versionLabel);
            InfoSection infoSec2 = new InfoSection(infoPanel2, launcherModeLabel2, statusMsg, versionLabel2);
            
            info = new InfoPanel(this, infoSec1, panelSeperator, infoSec2);

            info.UpdateLauncherModeStr();
            info.UpdateVersionStr();
        }

        /// <summary>
        /// Restores the checkboxes and the Discord link from the last saved settings.
        /// SetDiscordLink also writes the link back into settings.
        /// </summary>
        private void UpdateUI()
        {
            MpRunConfiguration config = settings.LastMpRunConfiguration;
            displayConsoleCheckBox.Checked = settings.DisplayConsole;
            maxMeshLodCheckBox.Checked = config.MaxMeshLod;
            SetDiscordLink(settings.DiscordLink);
        }

        /// <summary>
        /// Each stage below depends on the one before it. A missing game or a failed launcher
        /// update closes the window. A failed config fetch or an offline backend returns with both
        /// buttons still disabled.
        /// </summary>
        private async void OnFormLoad(object sender, EventArgs e)
        {
            // Check if game installed
            if (!GameInstallation.Find())
            {
                MessageBox.Show("Medal of Honor 2010 installation not found.\n\nTry placing the launcher near 'MoHMPGame.exe' or 'moh.exe' and try again.\n\nAlso make sure that the game path contains only english characters.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }

            // Check existing MP patch
            info.SetStatus("Checking MP version...", StatusType.Working);
            // A failed check resets the recorded version to 0. Any nonzero online patch version
            // then differs, and a minimum above 0 makes the download forced. For example, with
            // MinRequiredMpPatchVersion 2 the MP patch cannot be declined.
            if (!GameInstallation.Multiplayer.VerifyPatch())
            {
                settings.CurrentMpVersion = 0;
                info.UpdateVersionStr();
            }

            // Check existing SP patch
            info.SetStatus("Checking SP version...", StatusType.Working);
            if (!GameInstallation.Singleplayer.VerifyPatch())
            {
                settings.CurrentSpVersion = 0;
                info.UpdateVersionStr();
            }

            // Fetch online config
            info.SetStatus("Fetching online configuration...", StatusType.Working);
            // Null covers request exceptions and non-success HTTP status codes.
            NeptuneOnlineConfig config = await FetchConfigAsync();
            if (config == null)
            {
                info.SetStatus("Failed to fetch online configuration", StatusType.Failure);
                return;
            }

            // Update the launcher
            bool canContinue = true;

            // Any difference, older or newer, offers an update. The update is only forced when the
            // required minimum is above the running version.
            bool shouldUpdate = config.LauncherVersion != Constants.LAUNCHER_VERSION;
            bool shouldForceUpdate = config.MinRequiredLauncherVersion > Constants.LAUNCHER_VERSION;

            // A successful self-update exits the process, so returning here means no update was
            // applied. False comes back only when the update was forced.
            if (shouldUpdate)
                canContinue = await UpdateLauncherAsync(config.LauncherDownloadUrl, shouldForceUpdate);

            if (!canContinue)
            {
                MessageBox.Show("Failed to update launcher.\nTry starting the launcher as an administrator.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }

            // Update the game
            bool singleplayerOk = true;
            if (GameInstallation.Singleplayer.Installed && config.SpPatchVersion != settings.CurrentSpVersion)
            {
                // The result has three states. True means patched, null means declined or an
                // optional download failed, and false means a forced patch failed.
                bool? singleplayerPatched = await DownloadPatchAsync(config.SpPatchDownloadUrl, GameInstallation.Singleplayer, config.MinRequiredSpPatchVersion > settings.CurrentSpVersion);
                // Only false makes the mode unplayable. Null keeps the currently installed version
                // playable.
                singleplayerOk = singleplayerPatched != false;
                if (singleplayerPatched == true)
                {
                    settings.CurrentSpVersion = config.SpPatchVersion;
                    info.UpdateVersionStr();
                    // Saved right after each successful patch, so the new version is recorded even
                    // if the next step fails.
                    settings.Save();
                }
            }

            bool multiplayerOk = true;
            if (GameInstallation.Multiplayer.Installed && config.MpPatchVersion != settings.CurrentMpVersion)
            {
                bool? multiplayerPatched = await DownloadPatchAsync(config.MpPatchDownloadUrl, GameInstallation.Multiplayer, config.MinRequiredMpPatchVersion > settings.CurrentMpVersion);
                multiplayerOk = multiplayerPatched != false;
                if (multiplayerPatched == true)
                {
                    settings.CurrentMpVersion = config.MpPatchVersion;
                    info.UpdateVersionStr();
                    settings.Save();
                }
            }

            // The online config overwrites the locally stored remaps and Discord link on every
            // successful load.
            settings.HostnameRemaps = config.HostnameRemaps;
            SetDiscordLink(config.DiscordLink);
            settings.Save();

            // Continue if backend is online (if it's offline, don't launch the game)
            if (!config.BackendOnline)
            {
                info.SetStatus("Backend is offline", StatusType.Failure);
                return;
            }
            
            // Example: SP is installed but its forced patch failed, so playableSp is false and its
            // button becomes Disabled_Normal with "Play Singleplayer" greyed out.
            bool playableSp = GameInstallation.Singleplayer.Installed && singleplayerOk;
            bool playableMp = GameInstallation.Multiplayer.Installed && multiplayerOk;

            if (playableSp) SetSpButtonStatus(ButtonStatus.Enabled_Normal);
            else if (!GameInstallation.Singleplayer.Installed) SetSpButtonStatus(ButtonStatus.Disabled_NotInstalled);
            else SetSpButtonStatus(ButtonStatus.Disabled_Normal);

            if (playableMp) SetMpButtonStatus(ButtonStatus.Enabled_Normal);
            else if (!GameInstallation.Multiplayer.Installed) SetMpButtonStatus(ButtonStatus.Disabled_NotInstalled);
            else SetMpButtonStatus(ButtonStatus.Disabled_Normal);

            // Status priority: both unusable is a failure, then an SP warning, then an MP warning.
            // Only the fully successful path reaches "Ready".
            if (!playableSp && !playableMp)
                info.SetStatus("Failed to download required files", StatusType.Failure);

            else if (!singleplayerOk)
                info.SetStatus("Failed to download SP required files", StatusType.Warning);
            else if (!multiplayerOk)
                info.SetStatus("Failed to download MP required files", StatusType.Warning);

            else
            {
                // The expiry notice appears only when the expired token was actually deleted.
                MultiplayerTokenData token = MultiplayerTokenData.GetInstance();
                if (token != null && token.HasExpired())
                {
                    if (MultiplayerTokenData.TryDelete())
                        MessageBox.Show("Your Project Neptune Multiplayer login token has expired.\n\nYou will have to log in again.", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                
                info.SetStatus("Ready", StatusType.Normal);

                info.TryHideStatus();
            }

            
        }

        /// <summary>
        /// The URL comes from GetLauncherOnlineConfigUrl. Exceptions from the request and
        /// non-success responses both yield null.
        /// </summary>
        private async Task<NeptuneOnlineConfig> FetchConfigAsync()
        {
            HttpResponseMessage response;

            // Fetch JSON content
            try
            {
                string url = GetLauncherOnlineConfigUrl();
                response = await httpClient.GetAsync(url);
            }
            catch { return null; }

            // Check success
            if (!response.IsSuccessStatusCode)
                return null;

            // Parse the JSON
            string json = await response.Content.ReadAsStringAsync();
            return NeptuneOnlineConfig.FromJson(json);
        }

        /// <summary>
        /// Returns whether startup may continue. Declining an optional update, or any failure of an
        /// optional one, returns true. A forced update that fails returns false. On success this
        /// method does not return, because the process exits.
        /// </summary>
        private async Task<bool> UpdateLauncherAsync(string downloadUrl, bool forced)
        {
            if (!forced)
            {
                DialogResult result = MessageBox.Show("Would you like to download it now?",
                       "Launcher update available",
                       MessageBoxButtons.YesNo,
                       MessageBoxIcon.Question);

                if (result != DialogResult.Yes)
                    return true;
            }

            info.SetStatus("Updating launcher...", StatusType.Working);

            HttpResponseMessage httpResponse;
            byte[] binary;

            try
            {
                httpResponse = await httpClient.GetAsync(downloadUrl);

                if (!httpResponse.IsSuccessStatusCode)
                    return !forced;
            }
            catch
            {
                return !forced;
            }

            binary = await httpResponse.Content.ReadAsByteArrayAsync();

            // Example: a process named NeptuneLauncher writes NeptuneLauncher_new.exe and passes
            // NeptuneLauncher.exe in update0. Both names are relative to the current working
            // directory.
            string oldExeName = System.Diagnostics.Process.GetCurrentProcess().ProcessName + ".exe";
            string newExeName = System.Diagnostics.Process.GetCurrentProcess().ProcessName + "_new.exe";

            try
            {
                File.WriteAllBytes(newExeName, binary);

                var startInfo = new System.Diagnostics.ProcessStartInfo(Path.GetFullPath(newExeName));
                startInfo.WorkingDirectory = Directory.GetCurrentDirectory();
                // ProcessStartInfo.Environment is applied only when UseShellExecute is false.
                startInfo.UseShellExecute = false;
                startInfo.Environment["update0"] = oldExeName;

                System.Diagnostics.Process process = System.Diagnostics.Process.Start(startInfo);
                // Ends this launcher at once, so the new executable runs alone.
                if (process != null)
                    Environment.Exit(0);
            }
            catch { }

            // Reached when writing or starting the new file fails, or when Start returns null.
            return !forced;
        }

        /// <summary>
        /// True when the patch is installed; null when an optional patch is declined or can't be
        /// fetched, so the game stays playable at its installed version; false otherwise.
        /// </summary>
        private async Task<bool?> DownloadPatchAsync(string downloadUrl, GameInstallation forGame, bool forced)
        {
            if (!forced)
            {
                DialogResult result = MessageBox.Show("Would you like to download it now?",
                       $"{forGame.Info.Name} update available",
                       MessageBoxButtons.YesNo,
                       MessageBoxIcon.Question);

                if (result != DialogResult.Yes)
                    return null;
            }

            // Sets what any failure returns: false for a forced patch, which blocks that mode, and
            // null for an optional one.
            bool? defaultResult = forced ? false : null;
            info.SetStatus("Updating " + forGame.Info.Name.ToLowerInvariant() + "...", StatusType.Working);
            
            // Download the patch
            HttpResponseMessage response;

            try
            {
                // ResponseContentRead buffers the whole archive before the status check.
                response = await httpClient.GetAsync(downloadUrl, HttpCompletionOption.ResponseContentRead);

                if (!response.IsSuccessStatusCode)
                    return defaultResult;
            }
            catch
            {
                return defaultResult;
            }

            byte[] bytes = await response.Content.ReadAsByteArrayAsync();

            // Save to temp
            bool success = GameDocsFolder.SaveBinaryContent(bytes, forGame.Info.PatchName);
            // A failure to save the copy stops the process before anything is extracted into the
            // game folder.
            if (!success)
                return defaultResult;

            // Extract files
            return Utils.ExtractZipArchive(bytes, forGame.RootFolder, true);
        }

        /// <summary>
        /// Saves the options before Run, so they persist even if the launch fails. The "started"
        /// state appears only when Run returns true.
        /// </summary>
        private async void OnLaunchMpClicked(object sender, EventArgs e)
        {
            MpRunConfiguration runConfig = MP_RunConfigBuilder.Build();

            settings.LastMpRunConfiguration = runConfig;
            // DisplayConsole is one setting shared by SP and MP, so the most recent launch of
            // either mode decides it.
            settings.DisplayConsole = runConfig.DisplayConsole;
            settings.Save();

            if (runConfig.Run())
                await OnMpLaunched();
        }

        /// <summary>
        /// Same flow as the MP handler. The SP configuration has no mesh LOD option.
        /// </summary>
        private async void OnLaunchSpClicked(object sender, EventArgs e)
        {
            SpRunConfiguration runConfig = SP_RunConfigBuilder.Build();
            settings.LastSpRunConfiguration = runConfig;
            settings.DisplayConsole = runConfig.DisplayConsole;

            settings.Save();

            if (runConfig.Run())
                await OnSpLaunched();
        }

        /// <summary>
        /// Shows "started!" for 2000 ms, then re-enables the button. This blocks double launches
        /// during that window.
        /// </summary>
        private async Task OnSpLaunched()
        {
            SetSpButtonStatus(ButtonStatus.Disabled_Launched);
            await Task.Delay(2000);
            SetSpButtonStatus(ButtonStatus.Enabled_Normal);
        }

        private async Task OnMpLaunched()
        {
            SetMpButtonStatus(ButtonStatus.Disabled_Launched);
            await Task.Delay(2000);
            SetMpButtonStatus(ButtonStatus.Enabled_Normal);
        }

        /// <summary>
        /// Sets only the button's text and Enabled state. Values outside the four cases leave the
        /// button unchanged.
        /// </summary>
        private void SetMpButtonStatus(ButtonStatus status)
        {
            switch (status)
            {
                case ButtonStatus.Disabled_NotInstalled:
                    launchMpButton.Text = "Multiplayer not installed";
                    launchMpButton.Enabled = false;
                    break;
                case ButtonStatus.Enabled_Normal:
                    launchMpButton.Text = "Play Multiplayer";
                    launchMpButton.Enabled = true;
                    break;
                case ButtonStatus.Disabled_Normal:
                    launchMpButton.Text = "Play Multiplayer";
                    launchMpButton.Enabled = false;
                    break;
                case ButtonStatus.Disabled_Launched:
                    launchMpButton.Text = "Multiplayer started!";
                    launchMpButton.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// SP counterpart of SetMpButtonStatus, with the same four states.
        /// </summary>
        private void SetSpButtonStatus(ButtonStatus status)
        {
            switch(status)
            {
                case ButtonStatus.Disabled_NotInstalled:
                    launchSpButton.Text = "Singleplayer not installed";
                    launchSpButton.Enabled = false;
                    break;
                case ButtonStatus.Enabled_Normal:
                    launchSpButton.Text = "Play Singleplayer";
                    launchSpButton.Enabled = true;
                    break;
                case ButtonStatus.Disabled_Normal:
                    launchSpButton.Text = "Play Singleplayer";
                    launchSpButton.Enabled = false;
                    break;
                case ButtonStatus.Disabled_Launched:
                    launchSpButton.Text = "Singleplayer started!";
                    launchSpButton.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Stores the link in settings without saving; callers save later. The label shows only for
        /// a non-empty link.
        /// </summary>
        private void SetDiscordLink(string link)
        {
            settings.DiscordLink = link;
            joinDiscordLinkLabel.Visible = !string.IsNullOrEmpty(link);
        }

        /// <summary>
        /// Checks the link again at click time and hides the label if it has become empty. A
        /// failure to open the link shows an error box.
        /// </summary>
        private void JoinDiscordClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (string.IsNullOrEmpty(settings.DiscordLink))
            {
                joinDiscordLinkLabel.Visible = false;
                return;
            }

            try
            {
                System.Diagnostics.Process.Start(settings.DiscordLink);
            }
            catch
            {
                MessageBox.Show("Failed to open the default browser.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A stored override wins. Only null falls back to the built-in URL; an empty string is
        /// returned as is.
        /// </summary>
        private string GetLauncherOnlineConfigUrl()
        {
            if (settings.OnlineConfigUrl != null)
                return settings.OnlineConfigUrl;

            return "https://launcher.example/python/launcherConfig.json";
        }

        /// <summary>
        /// Replaces the default group box look with white caption text and a dark grey border.
        /// </summary>
        private void groupBox1_Paint(object sender, PaintEventArgs e)
        {
            GroupBox box = sender as GroupBox;

            DrawGroupBox(box, e.Graphics, Color.White, Color.FromArgb(0x3B, 0x3B, 0x3B));
        }

        /// <summary>
        /// Draws the border half a caption height below the top, so the top edge runs through the
        /// middle of the caption. Example: a caption 20 px tall gives rect.Y = 10, and a box 78 px
        /// tall gives rect.Height = 78 − 10 − 1 = 67.
        /// </summary>
        private void DrawGroupBox(GroupBox box, Graphics g, Color textColor, Color borderColor)
        {
            if (box != null)
            {
                using Brush textBrush = new SolidBrush(textColor);
                using Brush borderBrush = new SolidBrush(borderColor);
                using Pen borderPen = new Pen(borderBrush);
                SizeF strSize = g.MeasureString(box.Text, box.Font);
                Rectangle rect = new Rectangle(box.ClientRectangle.X,
                                               box.ClientRectangle.Y + (int)(strSize.Height / 2),
                                               box.ClientRectangle.Width - 1,
                                               box.ClientRectangle.Height - (int)(strSize.Height / 2) - 1);

                // Clear text and border
                g.Clear(this.BackColor);

                // Draw text
                g.DrawString(box.Text, box.Font, textBrush, box.Padding.Left, 0);

                // Drawing Border
                //Left
                g.DrawLine(borderPen, rect.Location, new Point(rect.X, rect.Y + rect.Height));
                //Right
                g.DrawLine(borderPen, new Point(rect.X + rect.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y + rect.Height));
                //Bottom
                g.DrawLine(borderPen, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y + rect.Height));
                //Top1
                g.DrawLine(borderPen, new Point(rect.X, rect.Y), new Point(rect.X + box.Padding.Left, rect.Y));
                //Top2
                g.DrawLine(borderPen, new Point(rect.X + box.Padding.Left + (int)strSize.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y));
            }
        }
    }
}
