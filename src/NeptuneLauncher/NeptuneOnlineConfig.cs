using System.Collections.Generic;
using Newtonsoft.Json;

namespace NeptuneLauncher
{
    /// <summary>
    /// The configuration that the launcher fetches at start: the latest launcher and patches, the
    /// hostname remaps for the game and whether the backend is online.
    /// </summary>
    class NeptuneOnlineConfig
    {
        public int LauncherVersion;
        public int MinRequiredLauncherVersion;
        public string LauncherDownloadUrl;

        public int SpPatchVersion;
        public int MinRequiredSpPatchVersion;
        public string SpPatchDownloadUrl;

        public int MpPatchVersion;
        public int MinRequiredMpPatchVersion;
        public string MpPatchDownloadUrl;

        public Dictionary<string, string> HostnameRemaps = new Dictionary<string, string>();
        public string DiscordLink;
        public bool BackendOnline;

        /// <summary>
        /// Null when the text is not valid JSON for the configuration.
        /// </summary>
        public static NeptuneOnlineConfig FromJson(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<NeptuneOnlineConfig>(json);
            }
            catch { return null; }
        }
    }
}
