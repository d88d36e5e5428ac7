// Runs a session of host commands on the scene, one command a line, and reports every call the
// program makes on the host activity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// A session feeds command lines to Run. Each command changes the host-side input or the scene,
    /// and the engine then steps one frame, except after wait, which runs the engine itself. Touch
    /// commands step frames of their own before that final step.
    /// </summary>
    public class Session
    {
        readonly TextWriter output;
        /// <summary>
        /// Absolute and without a trailing slash, so $DATA/books gets a single separator; "data/"
        /// becomes the current folder's full path plus "/data".
        /// </summary>
        readonly string dataRoot;

        /// <summary>Builds the scene with its data under <paramref name="dataRoot"/>; host calls and
        /// `show` output go to <paramref name="output"/>.</summary>
        public Session(string dataRoot, TextWriter output)
        {
            this.output = output;
            this.dataRoot = Path.GetFullPath(dataRoot).TrimEnd('/');
            AndroidHost.Called -= Print;
            AndroidHost.Called += Print;
            // The handler is attached before the scene is built, so host calls made during Build
            // are printed as well.
            Scene.Build(dataRoot);
        }

        void Print(AndroidCall call)
        {
            // The two-space indent sets host calls apart from the echoed "> " command lines.
            output.WriteLine("  " + call);
        }

        /// <summary>Runs every command of a session text; lines that are blank or start with # are skipped.</summary>
        public void RunAll(string text)
        {
            foreach (string raw in text.Split('\n'))
            {
                // Trim also drops the \r of CRLF lines, so files with either line ending run the
                // same.
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                // Echoing first puts each command above the host calls it causes.
                output.WriteLine("> " + line);
                Run(line);
            }
        }

        /// <summary>Runs one command, then one frame. "$DATA" in a command stands for the data root.</summary>
        public void Run(string line)
        {
            line = line.Replace("$DATA", dataRoot);
            // RunAll never passes a blank line, so words[0] exists for its lines.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words[0])
            {
                case "send":
                    {
                        // The argument is the rest of the line after the method name, spaces included.
                        string[] parts = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
                        // GameObject.Find matches only active objects, by name or by a path such
                        // as Parent/Child.
                        GameObject target = GameObject.Find(parts[1]);
                        if (target == null)
                        {
                            throw new ArgumentException("no object " + parts[1]);
                        }
                        // For "send GameControl Foo 12,abc", parts is [send, GameControl, Foo,
                        // 12,abc]. Without a fourth part, the message goes with a null argument.
                        target.SendMessage(parts[2], parts.Length > 3 ? Argument(target, parts[2], parts[3]) : null);
                        break;
                    }
                case "marker":
                    TrackerHost.ShowMarker(Int(words[1]));
                    break;
                case "lost":
                    TrackerHost.LoseMarker(Int(words[1]));
                    break;
                case "recognize":
                    TrackerHost.Recognize(Int(words[1]));
                    break;
                case "recognizelost":
                    TrackerHost.LoseRecognition(Int(words[1]));
                    break;
                case "tap":
                    // A tap goes down and up at one point: one frame with Began, one with Ended.
                    Touches(new[] { Point(words, 1) }, new[] { Point(words, 1) }, 1);
                    break;
                case "drag":
                    Touches(new[] { Point(words, 1) }, new[] { Point(words, 3) }, 10);
                    break;
                case "drag2":
                    {
                        Vector2 apart = new Vector2(50, 0);
                        // Two fingers 100 px apart on x move together. drag2 200 300 400 300 moves
                        // (150,300) and (250,300) to (350,300) and (450,300).
                        Touches(new[] { Point(words, 1) - apart, Point(words, 1) + apart }, new[] { Point(words, 3) - apart, Point(words, 3) + apart }, 10);
                        break;
                    }
                case "gyro":
                    Input.gyro.attitude = Quaternion.Euler(Float(words[1]), Float(words[2]), Float(words[3]));
                    break;
                case "pinch":
                    {
                        Vector2 centre = Point(words, 1);
                        // The two numbers are finger distances, halved for each side of the
                        // centre. pinch 500 500 100 300 spreads the fingers from x 450 and 550 to
                        // 350 and 650.
                        float from = Float(words[3]) / 2, to = Float(words[4]) / 2;
                        Touches(new[] { centre - new Vector2(from, 0), centre + new Vector2(from, 0) },
                                new[] { centre - new Vector2(to, 0), centre + new Vector2(to, 0) }, 10);
                        break;
                    }
                case "wait":
                    EngineHost.Run(Float(words[1]));
                    // Returns instead of breaking, so no extra frame is stepped after the wait.
                    return;
                case "screen":
                    Screen.SetResolution(Int(words[1]), Int(words[2]), true);
                    break;
                case "answer":
                    // Splitting into at most three parts keeps spaces in the answer text, which is
                    // everything after the key.
                    AndroidHost.SetAnswer(words[1], line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries)[2]);
                    break;
                case "download":
                    Download(words[1], words[2]);
                    break;
                case "show":
                    {
                        GameObject target = GameObject.Find(words[1]);
                        if (target == null)
                        {
                            // Unlike send, a missing or inactive object only prints a note and the
                            // session goes on.
                            output.WriteLine("  (no active object " + words[1] + ")");
                        }
                        else
                        {
                            Show(target.transform, "  ");
                        }
                        break;
                    }
                default:
                    // The exception leaves RunAll, so the remaining lines are not run.
                    throw new ArgumentException("unknown command: " + line);
            }
            // Every command except wait ends with one frame, so its effect is in place for the
            // next line.
            EngineHost.Step();
        }

        /// <summary>What `download` put in place; the example removes it when the session ends.</summary>
        public readonly List<string> Downloads = new List<string>();

        /// <summary>The host's download: the folder <paramref name="from"/> is copied to <paramref name="to"/>.</summary>
        void Download(string from, string to)
        {
            // The destination is recorded before copying; Main deletes the recorded folders when
            // the session ends.
            Downloads.Add(to);
            CopyFolder(from, to);
        }

        /// <summary>Copies every file under <paramref name="from"/> to the same place under <paramref name="to"/>.</summary>
        public static void CopyFolder(string from, string to)
        {
            // Only files are enumerated, so empty subfolders are not recreated; existing files at
            // the target are overwritten.
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, Path.GetRelativePath(from, file));
                // Creates the missing parent folders of the relative path and does nothing when
                // they already exist.
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }

        /// <summary>Fingers go down at <paramref name="from"/>, move to <paramref name="to"/> over
        /// <paramref name="frames"/> frames and lift there.</summary>
        static void Touches(Vector2[] from, Vector2[] to, int frames)
        {
            // The copy makes the Began touch report zero delta.
            Vector2[] last = (Vector2[])from.Clone();
            SetTouches(from, last, TouchPhase.Began);
            // With frames 10, frame k puts each finger k/10 of the way: frames 1 to 9 are Moved,
            // and frame 10 is Ended at the end point. Each Step runs a frame with the touches set
            // before it, so the first runs with Began.
            for (int frame = 1; frame <= frames; frame++)
            {
                EngineHost.Step();
                Vector2[] now = new Vector2[from.Length];
                for (int i = 0; i < from.Length; i++)
                {
                    // The float cast keeps 3/10 from being integer zero.
                    now[i] = Vector2.Lerp(from[i], to[i], (float)frame / frames);
                }
                SetTouches(now, last, frame == frames ? TouchPhase.Ended : TouchPhase.Moved);
                last = now;
            }
            EngineHost.Step();
            // Clearing the touches after the Ended frame leaves no finger down for the final step
            // in Run.
            Input.SetTouches();
        }

        static void SetTouches(Vector2[] at, Vector2[] before, TouchPhase phase)
        {
            Touch[] touches = new Touch[at.Length];
            for (int i = 0; i < at.Length; i++)
            {
                // During Moved frames a finger that has not moved is reported Stationary; Began
                // and Ended stay as given.
                TouchPhase p = phase == TouchPhase.Moved && at[i] == before[i] ? TouchPhase.Stationary : phase;
                // fingerId is the finger's index, so each finger keeps one id across frames.
                touches[i] = new Touch { fingerId = i, position = at[i], deltaPosition = at[i] - before[i], deltaTime = EngineHost.FrameTime, phase = p, tapCount = 1 };
            }
            Input.SetTouches(touches);
        }

        /// <summary>Prints the hierarchy: name, active state, tag, world position and, for what is in
        /// front of the camera, its screen position.</summary>
        void Show(Transform t, string indent)
        {
            StringBuilder line = new StringBuilder(indent + t.name + (t.gameObject.activeSelf ? "" : " (inactive)"));
            // The default tag is not printed; identity rotation and unit scale are left out in the
            // same way.
            if (t.tag != "Untagged")
            {
                line.Append(" [" + t.tag + "]");
            }
            line.Append(" at " + t.position);
            if (t.localRotation != Quaternion.identity)
            {
                line.Append(" rot " + t.localEulerAngles);
            }
            if (t.localScale != Vector3.one)
            {
                line.Append(" scale " + t.localScale);
            }
            Camera camera = Camera.main;
            if (camera != null)
            {
                Vector3 screen = camera.WorldToScreenPoint(t.position);
                // A positive z means the point is in front of the camera; points behind it get no
                // screen position.
                if (screen.z > 0)
                {
                    // Invariant culture and whole-pixel rounding keep the output the same on any
                    // locale.
                    line.Append(string.Format(CultureInfo.InvariantCulture, " screen ({0:0}, {1:0})", screen.x, screen.y));
                }
            }
            output.WriteLine(line.ToString());
            // Enumerating a Transform walks its direct children, inactive ones included; each
            // level indents two more spaces.
            foreach (Transform child in t)
            {
                Show(child, indent + "  ");
            }
        }

        /// <summary>The text as the value the receiving method takes: the host's messages are text,
        /// the page's own buttons pass numbers, vectors ("x,y,z") and objects (by path).</summary>
        static object Argument(GameObject target, string method, string text)
        {
            // The first one-parameter method of that name, on any component, whose parameter is
            // int, float, bool, Vector3 or GameObject decides the conversion; a string parameter
            // does not stop the search. Non-public methods count too, as SendMessage reaches them.
            foreach (Component component in target.GetComponents<Component>())
            {
                foreach (MethodInfo m in component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (m.Name != method || m.GetParameters().Length != 1)
                    {
                        continue;
                    }
                    Type type = m.GetParameters()[0].ParameterType;
                    if (type == typeof(int))
                    {
                        return Int(text);
                    }
                    if (type == typeof(float))
                    {
                        return Float(text);
                    }
                    if (type == typeof(bool))
                    {
                        return bool.Parse(text);
                    }
                    if (type == typeof(Vector3))
                    {
                        string[] xyz = text.Split(',');
                        // "1.5,0,2" becomes (1.5, 0, 2); fewer than three numbers throw.
                        return new Vector3(Float(xyz[0]), Float(xyz[1]), Float(xyz[2]));
                    }
                    if (type == typeof(GameObject))
                    {
                        // Null when no active object has that name or path.
                        return GameObject.Find(text);
                    }
                }
            }
            // When no matching method takes one of those types, the text is passed unchanged.
            return text;
        }

        static Vector2 Point(string[] words, int at)
        {
            // x and y are the words at positions at and at + 1.
            return new Vector2(Float(words[at]), Float(words[at + 1]));
        }

        static int Int(string s)
        {
            return int.Parse(s, CultureInfo.InvariantCulture);
        }

        static float Float(string s)
        {
            // Invariant culture makes "1.5" parse the same on any system locale.
            return float.Parse(s, CultureInfo.InvariantCulture);
        }
    }
}
