// Test helpers: run a session on the example's scene and read what the host was told.
using System;
using System.IO;
using Example;
using UnityEngine;

static class Host
{
    /// <summary>The repository's example/sample folder, the data root the sessions use.</summary>
    public static readonly string Sample = Path.Combine(FindRoot(), "example", "sample");

    /// <summary>Builds the scene on <paramref name="dataRoot"/> (the sample by default); <paramref name="unlocked"/>
    /// opens the page lock, which only a test may do.</summary>
    public static Session Start(string dataRoot = null, bool unlocked = false)
    {
        EngineHost.LogToStderr = false;
        Output = new StringWriter();
        Session session = new Session(dataRoot ?? Sample, Output);
        if (unlocked)
        {
            AndroidHost.SetLockAnswerForTest("MsgGetMarkerIsLocked", false);
        }
        return session;
    }

    public static StringWriter Output;

    /// <summary>Starts a scene and runs the session text on it.</summary>
    public static Session Play(string session, string dataRoot = null, bool unlocked = false)
    {
        Session s = Start(dataRoot, unlocked);
        s.RunAll(session);
        return s;
    }

    /// <summary>Starts a scene, runs the session text and returns what it printed.</summary>
    public static string Run(string session, string dataRoot = null, bool unlocked = false)
    {
        Play(session, dataRoot, unlocked);
        return Output.ToString();
    }

    /// <summary>A fresh data root holding a copy of the sample book, for a test that writes into it.</summary>
    public static string CopyOfBook(string book)
    {
        string root = Path.Combine(Path.GetTempPath(), "book-" + Guid.NewGuid().ToString("N"));
        Session.CopyFolder(Path.Combine(Sample, "books", book), Path.Combine(root, "books", book));
        return root;
    }

    /// <summary>The active object at <paramref name="path"/>, or null.</summary>
    public static Transform Find(string path)
    {
        GameObject go = GameObject.Find(path);
        return go == null ? null : go.transform;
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
