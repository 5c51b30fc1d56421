/*
 * Runs the launcher end to end through LauncherRun and checks what it leaves behind: the status
 * text, the state of its buttons and labels, the files extracted into the game folder, the
 * archives and settings.json in the Documents folder, and the lines the game executables append to
 * launched.txt. Most tests serve a configuration, open the window with Start, then pump messages
 * until a status appears. ReloadSettings is called after a run to read back what the launcher
 * saved. Tests run one at a time, because they share the current folder, the Documents folder and
 * the cached Settings instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Xunit;

namespace NeptuneLauncher.Tests
{
    public class LauncherTests
    {
        /// <summary>
        /// The status text that means startup finished and both play buttons may be used.
        /// </summary>
        private const string Ready = "Ready";

        /// <summary>
        /// No patch archives are served, so reaching Ready here relies on versions 0 matching the
        /// saved defaults and asking for no download.
        /// </summary>
        private static LauncherRun ReadyRun()
        {
            var run = new LauncherRun("moh.exe", "MoHMPGame.exe");
            run.ServeConfig(mpVersion: 0, spVersion: 0);
            run.Start();
            // Passing the status as the message makes a failure show where startup stopped.
            Assert.True(run.PumpUntilStatus(Ready), run.Status);
            return run;
        }

        [Fact]
        public void StartUpDownloadsRequiredPatchesAndGetsReady()
        {
            using (var run = new LauncherRun("moh.exe", "MoHMPGame.exe"))
            {
                run.ServeConfig(mpVersion: 3, spVersion: 7);
                // An entry inside a subfolder checks that folders named in the archive are created
                // under the game folder.
                run.ServedFiles["sp.zip"] = LauncherRun.Zip("Data/sp.dat");
                run.ServedFiles["mp.zip"] = LauncherRun.Zip("mp.txt");
                // The game is found in the folder above the launcher's.
                run.Start(Directory.CreateDirectory(Path.Combine(run.GameFolder, "Launcher")).FullName);

                Assert.True(run.PumpUntilStatus(Ready), run.Status);
                Assert.Equal("content of Data/sp.dat", File.ReadAllText(Path.Combine(run.GameFolder, "Data", "sp.dat")));
                Assert.Equal("content of mp.txt", File.ReadAllText(Path.Combine(run.GameFolder, "mp.txt")));
                // The saved archive must match the download byte for byte, since VerifyPatch reads
                // it on later starts.
                Assert.Equal(run.ServedFiles["sp.zip"], File.ReadAllBytes(GameDocsFolder.GetFilePath(GameInfo.Singleplayer.PatchName)));
                Assert.Equal(run.ServedFiles["mp.zip"], File.ReadAllBytes(GameDocsFolder.GetFilePath(GameInfo.Multiplayer.PatchName)));
                // 10 is ServeConfig's default launcher version; 3 and 7 are the patch versions
                // served above.
                Assert.Equal("#L10M3S7", run.Control<Label>("versionLabel2").Text);
                Assert.True(run.Control<Button>("launchSpButton").Enabled);
                Assert.True(run.Control<Button>("launchMpButton").Enabled);
                Assert.True(run.Control<LinkLabel>("joinDiscordLinkLabel").Visible);

                // Clearing the cached instance makes this read settings.json from disk, so the
                // asserts see what the launcher saved.
                Settings saved = run.ReloadSettings();
                Assert.Equal(3, saved.CurrentMpVersion);
                Assert.Equal(7, saved.CurrentSpVersion);
                // The remaps a=b and c=d from ServeConfig, joined with "&&".
                Assert.Equal("a=b&&c=d", Utils.ToHostnameRemapString(saved.HostnameRemaps));
                Assert.Equal("https://discord.example/neptune", saved.DiscordLink);
            }
        }

        [Fact]
        public void StartUpKeepsTheInstalledVersionsWhenOptionalPatchesAreNotInstalled()
        {
            using (var run = new LauncherRun("moh.exe", "MoHMPGame.exe"))
            {
                // The singleplayer patch is accepted but can't be fetched; the multiplayer one is
                // declined.
                run.ServeConfig(mpVersion: 2, spVersion: 2, patchesRequired: false);
                // Only the singleplayer box gets Yes, and sp.zip is not in ServedFiles, so its
                // download gets a 404.
                run.AnswerBoxes("Singleplayer update available");
                run.Start();

                Assert.True(run.PumpUntilStatus(Ready), run.Status);
                // Each edition asks once, singleplayer first.
                Assert.Equal(new[] { "Singleplayer update available", "Multiplayer update available" }, run.BoxTitles);
                // Neither patch got installed, so both patch versions stay 0 while launcher
                // version 10 still shows.
                Assert.Equal("#L10M0S0", run.Control<Label>("versionLabel2").Text);
                Assert.True(run.Control<Button>("launchSpButton").Enabled);
                Assert.True(run.Control<Button>("launchMpButton").Enabled);

                Settings saved = run.ReloadSettings();
                Assert.Equal(0, saved.CurrentMpVersion);
                Assert.Equal(0, saved.CurrentSpVersion);
            }
        }

        /// <summary>
        /// Null serves nothing, so the request gets a 404; the HTML text is not JSON for the
        /// configuration.
        /// </summary>
        [Theory]
        [InlineData(null, "Failed to fetch online configuration")]
        [InlineData("<html>Not the configuration</html>", "Failed to fetch online configuration")]
        [InlineData("offline", "Backend is offline")]
        public void StartUpStopsWithoutConfigOrBackend(string configText, string status)
        {
            using (var run = new LauncherRun("moh.exe", "MoHMPGame.exe"))
            {
                if (configText == "offline")
                    run.ServeConfig(mpVersion: 0, spVersion: 0, backendOnline: false);
                else if (configText != null)
                    run.ServeText("launcherConfig.json", configText);
                run.Start();

                Assert.True(run.PumpUntilStatus(status), run.Status);
                // The condition never holds, so this only pumps for 300 ms, to show the status
                // does not move on afterwards.
                LauncherRun.PumpUntil(() => false, 300);
                Assert.Equal(status, run.Status);
                Assert.False(run.Control<Button>("launchSpButton").Enabled);
                Assert.False(run.Control<Button>("launchMpButton").Enabled);
            }
        }

        [Fact]
        public void StartUpFetchesAgainOnlyThePatchWhoseFilesChanged()
        {
            using (var run = new LauncherRun("moh.exe", "MoHMPGame.exe"))
            {
                // OnRequest runs on the server thread, so the list is guarded by a lock.
                var requests = new List<string>();
                run.OnRequest = path => { lock (requests) requests.Add(path); };
                run.ServeConfig(mpVersion: 2, spVersion: 2);
                run.ServedFiles["sp.zip"] = LauncherRun.Zip("sp.txt");
                run.ServedFiles["mp.zip"] = LauncherRun.Zip("mp.txt");
                run.Start();
                Assert.True(run.PumpUntilStatus(Ready), run.Status);

                // With a file of the multiplayer archive gone, VerifyPatch fails for that edition
                // on the next start.
                File.Delete(Path.Combine(run.GameFolder, "mp.txt"));
                // Restarting from the settings on disk, as a new launcher process would read them.
                run.ReloadSettings();
                run.Start();

                Assert.True(run.PumpUntilStatus(Ready), run.Status);
                Assert.True(File.Exists(Path.Combine(run.GameFolder, "mp.txt")));
                Assert.Equal(2, run.ReloadSettings().CurrentMpVersion);
                lock (requests)
                {
                    // The multiplayer archive is fetched on both starts, the singleplayer one only
                    // on the first.
                    Assert.Equal(2, requests.Count(path => path == "mp.zip"));
                    Assert.Equal(1, requests.Count(path => path == "sp.zip"));
                }
            }
        }

        [Fact]
        public void PatchWithEntryOutsideTheGameFolderIsRefused()
        {
            using (var run = new LauncherRun("moh.exe", "MoHMPGame.exe"))
            {
                run.ServeConfig(mpVersion: 1, spVersion: 1);
                run.ServedFiles["sp.zip"] = LauncherRun.Zip("sp.txt");
                // This entry resolves to Root, the folder above the game folder.
                run.ServedFiles["mp.zip"] = LauncherRun.Zip("../escaped.txt");
                run.Start();

                Assert.True(run.PumpUntilStatus("Failed to download MP required files"), run.Status);
                Assert.False(File.Exists(Path.Combine(run.Root, "escaped.txt")));
                Assert.False(run.Control<Button>("launchMpButton").Enabled);
                Assert.True(run.Control<Button>("launchSpButton").Enabled);
                // The failed patch leaves the saved multiplayer version at 0.
                Assert.Equal(0, run.ReloadSettings().CurrentMpVersion);
            }
        }

        /// <summary>
        /// Each expected line is what the game program writes: its file name, its arguments and the
        /// HostnameRemaps variable.
        /// </summary>
        [Theory]
        [InlineData("launchMpButton", true, "MoHMPGame.exe -runMultipleGameInstances -console -maxMeshLod HostnameRemaps=a=b&&c=d", "Multiplayer started!")]
        [InlineData("launchSpButton", false, "moh.exe -console HostnameRemaps=a=b&&c=d", "Singleplayer started!")]
        public void PlayStartsTheGameWithTheChosenOptions(string buttonName, bool maxMeshLod, string launchedLine, string startedText)
        {
            using (var run = ReadyRun())
            {
                run.Control<CheckBox>("displayConsoleCheckBox").Checked = true;
                run.Control<CheckBox>("maxMeshLodCheckBox").Checked = maxMeshLod;
                var button = run.Control<Button>(buttonName);
                button.PerformClick();

                // The button text changes as soon as the click returns, before the game has
                // written anything.
                Assert.Equal(startedText, button.Text);
                string launched = Path.Combine(run.GameFolder, "launched.txt");
                Assert.True(LauncherRun.PumpUntil(() => File.Exists(launched)));
                // The button is enabled again only after the start finishes.
                Assert.True(LauncherRun.PumpUntil(() => button.Enabled), button.Text);
                // A single line means the game was started exactly once.
                Assert.Equal(new[] { launchedLine }, File.ReadAllLines(launched));

                Settings saved = run.ReloadSettings();
                Assert.True(saved.DisplayConsole);
                Assert.Equal(maxMeshLod, saved.LastMpRunConfiguration.MaxMeshLod);
            }
        }

        [Fact]
        public void CommandLineReadsTheSameEachTime()
        {
            // Calling ToString twice checks that building the text leaves the builder unchanged.
            var cmd = new CommandLineBuilder();
            cmd.AddBoolParam("console", true);
            cmd.AddStringParam("name", "Rook");

            Assert.Equal("-console -name \"Rook\"", cmd.ToString());
            Assert.Equal("-console -name \"Rook\"", cmd.ToString());
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LoginTokenGreetsThePlayerAndIsDeletedWhenExpired(bool expired)
        {
            using (var run = new LauncherRun("moh.exe", "MoHMPGame.exe"))
            {
                string tokenPath = GameDocsFolder.GetFilePath("token.json");
                Directory.CreateDirectory(GameDocsFolder.FolderPath);
                // The token is written before Start so that the window reads it while opening.
                File.WriteAllText(tokenPath, JsonConvert.SerializeObject(new
                {
                    PersonaName = "Rook",
                    AccountId = "42",
                    ExpiresAt = DateTimeOffset.UtcNow.AddHours(expired ? -1 : 1)
                }));
                run.ServeConfig(mpVersion: 0, spVersion: 0);
                // With no titles given, every message box is answered No.
                run.AnswerBoxes();
                run.Start();

                // Checked without pumping, so the greeting must be set by the time Start returns.
                Assert.Equal("Hello Rook! [ID: 42]", run.Control<Label>("messageLabel").Text);
                Assert.True(LauncherRun.PumpUntil(() => !run.Control<Panel>("infoPanel2").Visible), run.Status);
                Assert.Equal(Ready, run.Status);
                // An expired token is deleted; a valid one is kept.
                Assert.Equal(!expired, File.Exists(tokenPath));
            }
        }

        [Fact]
        public void RequiredLauncherUpdateReplacesTheLauncher()
        {
            using (var run = new LauncherRun("moh.exe"))
            {
                // The launcher and its libraries are copied into the game folder so it runs there
                // as its own process.
                foreach (string file in Directory.GetFiles(LauncherRun.TestsFolder, "*.dll").Append(Path.Combine(LauncherRun.TestsFolder, "NeptuneLauncher.exe")))
                    File.Copy(file, Path.Combine(run.GameFolder, Path.GetFileName(file)));
                // The child process reads settings.json, so saving here points it at this run's
                // server.
                run.ReloadSettings().Save();
                // Version 11 with an equal minimum makes the launcher update required.
                run.ServeConfig(mpVersion: 0, spVersion: 0, launcherVersion: 11);
                // The new launcher: this one with a mark at its end. It updates in turn to the
                // stand-in game, which records its start and ends the chain.
                byte[] newLauncher = File.ReadAllBytes(Path.Combine(run.GameFolder, "NeptuneLauncher.exe")).Concat(Encoding.ASCII.GetBytes("new")).ToArray();
                run.ServedFiles["new.exe"] = newLauncher;
                // Once new.exe has been served, it is swapped for Game.exe, so the second update
                // downloads the program that writes launched.txt.
                run.OnRequest = path => { if (path == "new.exe") run.ServedFiles["new.exe"] = File.ReadAllBytes(Path.Combine(LauncherRun.TestsFolder, "Game.exe")); };

                var launcher = Process.Start(new ProcessStartInfo(Path.Combine(run.GameFolder, "NeptuneLauncher.exe")) { WorkingDirectory = run.GameFolder, UseShellExecute = false });
                // Only that it exits: Mono 6.8 now and then aborts while it shuts down.
                bool exited = launcher.WaitForExit(60000);
                if (!exited)
                    launcher.Kill();
                // Only the exit is checked, not the exit code.
                Assert.True(exited);

                string launched = Path.Combine(run.GameFolder, "launched.txt");
                // Waiting for the newline ensures the line is fully written before it is read.
                Assert.True(LauncherRun.PumpUntil(() => File.Exists(launched) && File.ReadAllText(launched).EndsWith("\n"), 60000));
                // The recorded name shows that the file the second update downloaded was started
                // under that name.
                Assert.StartsWith("NeptuneLauncher_new_new.exe ", File.ReadAllText(launched));
                // The first download is kept under the _new name and also replaces
                // NeptuneLauncher.exe.
                Assert.Equal(newLauncher, File.ReadAllBytes(Path.Combine(run.GameFolder, "NeptuneLauncher_new.exe")));
                Assert.Equal(newLauncher, File.ReadAllBytes(Path.Combine(run.GameFolder, "NeptuneLauncher.exe")));
            }
        }
    }
}
