using System.Collections.Generic;
using System.IO;
using NeptuneLauncher.MP;
using NeptuneLauncher.SP;
using Newtonsoft.Json;

namespace NeptuneLauncher
{
    /// <summary>
    /// The launcher's saved state, read once from settings.json in the launcher's Documents folder.
    /// A missing or unreadable file gives the defaults.
    /// </summary>
    class Settings
    {
        private const string FileName = "settings.json";

        private static Settings instance;

        public int CurrentMpVersion;
        public int CurrentSpVersion;
        public Dictionary<string, string> HostnameRemaps = new Dictionary<string, string>();
        public MpRunConfiguration LastMpRunConfiguration = new MpRunConfiguration();
        public SpRunConfiguration LastSpRunConfiguration = new SpRunConfiguration();
        public bool DisplayConsole;
        public string DiscordLink;
        /// <summary>
        /// Where the online configuration is fetched from; null keeps the launcher's own address.
        /// </summary>
        public string OnlineConfigUrl;

        public static Settings GetInstance()
        {
            if (instance == null)
            {
                try
                {
                    instance = JsonConvert.DeserializeObject<Settings>(File.ReadAllText(GameDocsFolder.GetFilePath(FileName)));
                }
                catch { }

                if (instance == null)
                    instance = new Settings();
            }

            return instance;
        }

        public void Save()
        {
            Directory.CreateDirectory(GameDocsFolder.FolderPath);
            File.WriteAllText(GameDocsFolder.GetFilePath(FileName), JsonConvert.SerializeObject(this, Formatting.Indented));
        }
    }
}
