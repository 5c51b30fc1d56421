using System.Diagnostics;
using System.IO;
using System.IO.Compression;

namespace NeptuneLauncher
{
    /// <summary>
    /// An edition of the game as installed beside the launcher.
    /// </summary>
    class GameInstallation
    {
        public static GameInstallation Singleplayer { get; } = new GameInstallation(GameInfo.Singleplayer);
        public static GameInstallation Multiplayer { get; } = new GameInstallation(GameInfo.Multiplayer);

        public GameInfo Info { get; }
        /// <summary>
        /// The folder that holds the game's executable; null when it was not found.
        /// </summary>
        public string RootFolder { get; private set; }
        public bool Installed => RootFolder != null;
        public string ExePath => Path.Combine(RootFolder, Info.ExeName);
        public string UpdaterExePath => Path.Combine(RootFolder, "Updater.exe");

        private GameInstallation(GameInfo info)
        {
            this.Info = info;
        }

        /// <summary>
        /// Looks for each edition in the current folder and then in each folder above it. True when
        /// either is found.
        /// </summary>
        public static bool Find()
        {
            Singleplayer.FindRootFolder();
            Multiplayer.FindRootFolder();

            return Singleplayer.Installed || Multiplayer.Installed;
        }

        private void FindRootFolder()
        {
            RootFolder = null;
            for (var folder = new DirectoryInfo(Directory.GetCurrentDirectory()); folder != null && RootFolder == null; folder = folder.Parent)
            {
                if (File.Exists(Path.Combine(folder.FullName, Info.ExeName)))
                    RootFolder = folder.FullName;
            }
        }

        /// <summary>
        /// True when the saved patch archive exists and every file in it is present in the game
        /// folder with the same length.
        /// </summary>
        public bool VerifyPatch()
        {
            try
            {
                using (var archive = new ZipArchive(File.OpenRead(GameDocsFolder.GetFilePath(Info.PatchName))))
                {
                    foreach (var entry in archive.Entries)
                    {
                        var file = new FileInfo(Path.Combine(RootFolder, entry.FullName));
                        if (entry.Name.Length > 0 && (!file.Exists || file.Length != entry.Length))
                            return false;
                    }
                }
            }
            catch { return false; }

            return true;
        }

        public bool TryReadData(out GameData data)
        {
            data = null;
            try
            {
                string version = FileVersionInfo.GetVersionInfo(ExePath).FileVersion;
                if (version == null)
                    return false;

                data = new GameData { CurrentVersion = version };
            }
            catch { return false; }

            return true;
        }
    }
}
