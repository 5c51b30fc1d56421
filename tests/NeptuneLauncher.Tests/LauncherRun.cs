using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NeptuneLauncher.Tests
{
    /// <summary>
    /// One run of the launcher as the program joins it: a game folder of stand-ins as the current
    /// folder, an online server on 127.0.0.1, and the launcher's Documents folder emptied before
    /// and after.
    /// </summary>
    sealed class LauncherRun : IDisposable
    {
        public static readonly string TestsFolder = AppDomain.CurrentDomain.BaseDirectory;

        public readonly string Root = Path.Combine(Path.GetTempPath(), "NeptuneLauncher.Tests." + Guid.NewGuid().ToString("N"));
        public readonly string GameFolder;
        public readonly string ServerUrl;
        public readonly Dictionary<string, byte[]> ServedFiles = new Dictionary<string, byte[]>();
        /// <summary>
        /// Called with each requested path once the server has answered it.
        /// </summary>
        public Action<string> OnRequest;
        public Form1 Form;
        /// <summary>
        /// The titles of the message boxes answered by <see cref="AnswerBoxes"/>, in order.
        /// </summary>
        public readonly List<string> BoxTitles = new List<string>();

        private readonly System.Windows.Forms.Timer boxTimer = new System.Windows.Forms.Timer { Interval = 50 };

        private readonly HttpListener listener = new HttpListener();
        private readonly string originalFolder = Directory.GetCurrentDirectory();
        private readonly SynchronizationContext originalContext = SynchronizationContext.Current;

        public LauncherRun(params string[] gameExeNames)
        {
            // The test host's HOME is set by tests.runsettings; never touch the real Documents.
            if (!GameDocsFolder.FolderPath.StartsWith(Path.GetTempPath()))
                throw new InvalidOperationException("The launcher's Documents folder is not a test folder: " + GameDocsFolder.FolderPath);
            DeleteFolder(GameDocsFolder.FolderPath);

            GameFolder = Directory.CreateDirectory(Path.Combine(Root, "game")).FullName;
            foreach (string exeName in gameExeNames)
                File.Copy(Path.Combine(TestsFolder, "Game.exe"), Path.Combine(GameFolder, exeName));

            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            ServerUrl = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}/";
            port.Stop();
            listener.Prefixes.Add(ServerUrl);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();

            ReloadSettings();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch { return; }

                string path = context.Request.Url.AbsolutePath.TrimStart('/');
                byte[] content;
                lock (ServedFiles)
                    ServedFiles.TryGetValue(path, out content);
                context.Response.StatusCode = content == null ? 404 : 200;
                if (content != null)
                    context.Response.OutputStream.Write(content, 0, content.Length);
                context.Response.Close();
                OnRequest?.Invoke(path);
            }
        }

        public void ServeText(string path, string text)
        {
            lock (ServedFiles)
                ServedFiles[path] = Encoding.UTF8.GetBytes(text);
        }

        /// <summary>
        /// An online configuration whose patches are required unless told otherwise, with the
        /// hostname remaps a=b, c=d.
        /// </summary>
        public void ServeConfig(int mpVersion, int spVersion, bool backendOnline = true, int launcherVersion = 10, bool patchesRequired = true)
        {
            ServeText("launcherConfig.json", JsonConvert.SerializeObject(new
            {
                LauncherVersion = launcherVersion,
                MinRequiredLauncherVersion = launcherVersion,
                LauncherDownloadUrl = ServerUrl + "new.exe",
                SpPatchVersion = spVersion,
                MinRequiredSpPatchVersion = patchesRequired ? spVersion : 0,
                SpPatchDownloadUrl = ServerUrl + "sp.zip",
                MpPatchVersion = mpVersion,
                MinRequiredMpPatchVersion = patchesRequired ? mpVersion : 0,
                MpPatchDownloadUrl = ServerUrl + "mp.zip",
                HostnameRemaps = new Dictionary<string, string> { ["a"] = "b", ["c"] = "d" },
                DiscordLink = "https://discord.example/neptune",
                BackendOnline = backendOnline
            }));
        }

        public static byte[] Zip(params string[] entryNames)
        {
            var stream = new MemoryStream();
            using (var archive = new ZipArchive(stream, ZipArchiveMode.Create))
            {
                foreach (string name in entryNames)
                {
                    using (var writer = new StreamWriter(archive.CreateEntry(name).Open()))
                        writer.Write("content of " + name);
                }
            }
            return stream.ToArray();
        }

        /// <summary>
        /// Settings as the launcher reads them when it starts, pointed at this run's server.
        /// </summary>
        public Settings ReloadSettings()
        {
            typeof(Settings).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Settings settings = Settings.GetInstance();
            settings.OnlineConfigUrl = ServerUrl + "launcherConfig.json";
            return settings;
        }

        /// <summary>
        /// Opens the launcher's window from the game folder or the given folder, as Launcher.Main
        /// does.
        /// </summary>
        public Form1 Start(string launcherFolder = null)
        {
            Form?.Dispose();
            Directory.SetCurrentDirectory(launcherFolder ?? GameFolder);
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Form = new Form1();
            Form.Show();
            return Form;
        }

        /// <summary>
        /// Answers each message box as it opens: Yes where its title is one of the given ones,
        /// else No.
        /// </summary>
        public void AnswerBoxes(params string[] yesTitles)
        {
            boxTimer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form != Form).ToList())
                {
                    BoxTitles.Add(box.Text);
                    box.DialogResult = yesTitles.Contains(box.Text) ? DialogResult.Yes : DialogResult.No;
                }
            };
            boxTimer.Start();
        }

        public T Control<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        public string Status => Control<Label>("statusMsg").Text;

        /// <summary>
        /// Pumps the window's messages until the condition holds; false after the timeout.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int timeoutMs = 20000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.UtcNow > deadline)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public bool PumpUntilStatus(params string[] statuses)
        {
            return PumpUntil(() => statuses.Contains(Status));
        }

        public static void DeleteFolder(string folder)
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        public void Dispose()
        {
            boxTimer.Dispose();
            Form?.Dispose();
            SynchronizationContext.SetSynchronizationContext(originalContext);
            Directory.SetCurrentDirectory(originalFolder);
            listener.Close();
            DeleteFolder(Root);
            DeleteFolder(GameDocsFolder.FolderPath);
        }
    }
}
