/*
 * Plays the game as its start does: the host program with its four scenes, the commands on
 * standard input, and a PlayerPrefs file of the test's own ("int KEY VALUE" lines), so that no
 * test touches the player's file. Returns all that the game printed, its prefs at the end, and
 * after a "saved:" line the file as the game left it.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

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
        output += "saved:\n" + File.ReadAllText(file);
        File.Delete(file);
        return output;
    }

    /// <summary>The prefs file that a run left, to start the next run with.</summary>
    public static string Saved(string output) => output.Substring(output.LastIndexOf("saved:\n") + 7);

    /// <summary>The lines that start with one of the prefixes, without the banner shown at start.</summary>
    public static string[] Lines(string output, params string[] prefixes) =>
        output.Split('\n').Where(l => prefixes.Any(l.StartsWith) && l != "[ads] AdMob banner shown at Bottom").ToArray();

    public static string[] Ads(string output) => Lines(output, "[ads]");

    /// <summary>The value that the last "show NAME" printed for a numeric field.</summary>
    public static float Last(string output, string field) =>
        float.Parse(Regex.Matches(output, " " + field + @"=(-?[\d.]+)").Last().Groups[1].Value, CultureInfo.InvariantCulture);
}
