namespace NeptuneLauncher
{
    /// <summary>
    /// What is read from an installed game.
    /// </summary>
    class GameData
    {
        public string CurrentVersion;
    }
}
