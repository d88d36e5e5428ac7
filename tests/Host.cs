// Test helpers: run a session on the example's scene and read what the host was told.
using System;
using System.IO;
using Example;
using UnityEngine;

static class Host
{
    /// <summary>The repository's example/sample folder, the data root the sessions use.</summary>
    public static readonly string Sample = Path.Combine(FindRoot(), "example", "sample");

    /// <summary>Builds the scene on <paramref name="dataRoot"/> (the sample by default).</summary>
    public static Session Start(string dataRoot = null)
    {
        EngineHost.LogToStderr = false;
        Output = new StringWriter();
        return new Session(dataRoot ?? Sample, Output);
    }

    public static StringWriter Output;

    /// <summary>Starts a scene, runs the session text and returns what it printed.</summary>
    public static string Run(string session, string dataRoot = null)
    {
        Start(dataRoot).RunAll(session);
        return Output.ToString();
    }

    static string FindRoot()
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "Player.sln")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        return dir;
    }
}
