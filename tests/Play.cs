/*
 * Plays the game as its start does: the host program with its four scenes, the commands on
 * standard input, and a PlayerPrefs file of the test's own ("int KEY VALUE" lines), so that no
 * test touches the player's file. Returns all that the game printed.
 */
using System;
using System.Diagnostics;
using System.IO;

static class Play
{
    public static string Run(string commands, string prefs = "")
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, prefs);
        var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["PLAYERPREFS_FILE"] = file;
        using var host = Process.Start(start);
        host.StandardInput.Write(commands + "\nprefs\n");
        host.StandardInput.Close();
        string output = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        File.Delete(file);
        return output;
    }
}
