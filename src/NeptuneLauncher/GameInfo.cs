namespace NeptuneLauncher
{
    /// <summary>
    /// What the launcher knows of each edition of the game.
    /// </summary>
    class GameInfo
    {
        public static readonly GameInfo Singleplayer = new GameInfo("Singleplayer", "moh.exe", "SpPatch.zip", "1.0.0.0");
        public static readonly GameInfo Multiplayer = new GameInfo("Multiplayer", "MoHMPGame.exe", "MpPatch.zip", "1.0.0.0");

        public string Name { get; }
        public string ExeName { get; }
        /// <summary>
        /// The file name under which the downloaded patch archive is saved.
        /// </summary>
        public string PatchName { get; }
        /// <summary>
        /// The file version of the game's executable that the launcher expects.
        /// </summary>
        public string LatestVersion { get; }

        private GameInfo(string name, string exeName, string patchName, string latestVersion)
        {
            this.Name = name;
            this.ExeName = exeName;
            this.PatchName = patchName;
            this.LatestVersion = latestVersion;
        }
    }
}
