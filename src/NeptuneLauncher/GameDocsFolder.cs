using System;
using System.IO;

namespace NeptuneLauncher
{
    /// <summary>
    /// The launcher's folder under the user's Documents. It holds the settings, the multiplayer
    /// login token and the downloaded patch archives.
    /// </summary>
    static class GameDocsFolder
    {
        public static string FolderPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "NeptuneLauncher");

        public static string GetFilePath(string fileName)
        {
            return Path.Combine(FolderPath, fileName);
        }

        public static bool SaveBinaryContent(byte[] content, string fileName)
        {
            try
            {
                Directory.CreateDirectory(FolderPath);
                File.WriteAllBytes(GetFilePath(fileName), content);
            }
            catch { return false; }

            return true;
        }
    }
}
