// Stand-in for the game's executables (moh.exe, MoHMPGame.exe) and its updater (Updater.exe): a
// plain program that only records how the launcher started it. Copied under those names into a
// game folder, it appends one line to launched.txt in its own folder: its file name, its
// arguments and the HostnameRemaps environment variable.
using System;
using System.IO;
using System.Reflection;

static class Program
{
    static void Main(string[] args)
    {
        string exePath = Assembly.GetEntryAssembly().Location;
        string line = Path.GetFileName(exePath) + " " + string.Join(" ", args) + " HostnameRemaps=" + Environment.GetEnvironmentVariable("HostnameRemaps");
        File.AppendAllText(Path.Combine(Path.GetDirectoryName(exePath), "launched.txt"), line + Environment.NewLine);
    }
}
