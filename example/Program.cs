// The example: does the host's part for one session read from a file (or standard input) and
// prints every call the program makes on the host activity.
//
//   dotnet run --project example -- SESSION [DATA_DIR]
//
// DATA_DIR is the app's persistent data path (books under DATA_DIR/books/<book id>); it defaults to
// the folder of the session file. The engine's own log goes to the error stream unless --quiet.
using System;
using System.IO;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            bool quiet = Array.IndexOf(args, "--quiet") >= 0;
            args = Array.FindAll(args, a => a != "--quiet");
            EngineHost.LogToStderr = !quiet;
            string text = args.Length > 0 ? File.ReadAllText(args[0]) : Console.In.ReadToEnd();
            string data = args.Length > 1 ? args[1] : args.Length > 0 ? Path.GetDirectoryName(Path.GetFullPath(args[0])) : ".";
            Session session = new Session(data, Console.Out);
            session.RunAll(text);
            // What the session downloaded goes again, so the next run starts the same.
            session.Downloads.ForEach(folder => Directory.Delete(folder, true));
            return 0;
        }
    }
}
