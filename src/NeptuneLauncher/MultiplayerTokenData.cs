using System;
using System.IO;
using Newtonsoft.Json;

namespace NeptuneLauncher
{
    /// <summary>
    /// The multiplayer login token that the game leaves in the launcher's Documents folder.
    /// </summary>
    class MultiplayerTokenData
    {
        private const string FileName = "token.json";

        public string PersonaName;
        public string AccountId;
        public DateTimeOffset ExpiresAt;

        /// <summary>
        /// Null when there is no token or it can't be read.
        /// </summary>
        public static MultiplayerTokenData GetInstance()
        {
            try
            {
                return JsonConvert.DeserializeObject<MultiplayerTokenData>(File.ReadAllText(GameDocsFolder.GetFilePath(FileName)));
            }
            catch { return null; }
        }

        public bool HasExpired()
        {
            return ExpiresAt <= DateTimeOffset.UtcNow;
        }

        /// <summary>
        /// True when the token file is gone afterwards.
        /// </summary>
        public static bool TryDelete()
        {
            string path = GameDocsFolder.GetFilePath(FileName);
            try
            {
                File.Delete(path);
            }
            catch { }

            return !File.Exists(path);
        }
    }
}
