using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the example from its start, driven by the commands a test types.</summary>
public class Session
{
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// Starts the game with PlayerPrefs.txt holding the given lines, or with no such file; with
    /// null, the file stays as the last run left it.
    /// </summary>
    public Session(params string[] prefs)
    {
        if (prefs?.Length == 0) File.Delete("PlayerPrefs.txt");
        else if (prefs != null) File.WriteAllLines("PlayerPrefs.txt", prefs);
        Console.SetOut(output);
        Game.Begin();
    }

    /// <summary>All that the run has printed so far.</summary>
    public string Output => output.ToString();

    /// <summary>Carries out the commands and returns what they printed.</summary>
    public string Do(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (var command in commands) Game.Command(command);
        return output.ToString().Substring(from);
    }

    /// <summary>Whether the object at that name or path is shown.</summary>
    public bool On(string path) => Do("show " + path).StartsWith(path.Split('/')[^1] + ": on");
}
