// Stand-in for the engine's AssetBundle (UnityEngine). A bundle file here is plain text: one line
// per object path under the root ("." is the root itself), then the names of the components that
// object carries, e.g. "Model/TheCollider BoxCollider"; a component name may be followed by a JSON
// object of its serialized fields, e.g. `. MHS_TOUCHEVENT {"setting":{"lockWhenLost":true}}`,
// applied with JsonUtility.FromJsonOverwrite (an Animator's JSON names its controller's clips); blank lines and lines starting with # are skipped. mainAsset builds that hierarchy once, outside the scene, rooted at the bundle's name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
        string source;
        GameObject root;

        AssetBundle()
        {
        }

        internal static AssetBundle FromText(string name, string text) => new AssetBundle { name = name, source = text };

        /// <summary>The bundle's root object, a prefab to Instantiate.</summary>
        public Object mainAsset
        {
            get
            {
                if (root == null)
                {
                    root = Build();
                }
                return root;
            }
        }

        GameObject Build()
        {
            var lines = new List<(string path, string[] types)>();
            var fields = new List<string[]>();
            foreach (string raw in source.Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length > 0 && !line.StartsWith("#"))
                {
                    List<string> parts = Tokens(line);
                    var types = new List<string>();
                    var json = new List<string>();
                    foreach (string part in parts.Skip(1))
                    {
                        if (part.StartsWith("{") && json.Count > 0)
                        {
                            json[json.Count - 1] = part;
                        }
                        else
                        {
                            types.Add(part);
                            json.Add(null);
                        }
                    }
                    lines.Add((parts[0].Trim('/'), types.ToArray()));
                    fields.Add(json.ToArray());
                }
            }
            GameObject top = EngineHost.NewPrefab(name);
            for (int n = 0; n < lines.Count; n++)
            {
                var (path, types) = lines[n];
                GameObject go = top;
                if (path != ".")
                {
                    string[] names = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
                    for (int k = 0; k < names.Length; k++)
                    {
                        go = Child(go, names[k], string.Join("/", names, 0, k + 1), lines);
                    }
                }
                for (int k = 0; k < types.Length; k++)
                {
                    string typeName = types[k];
                    Type t = ComponentType(typeName);
                    if (t == null)
                    {
                        Debug.LogError("AssetBundle " + name + ": no component type named " + typeName + " (" + path + ")");
                    }
                    else if (typeof(Transform).IsAssignableFrom(t))
                    {
                        if (!t.IsInstanceOfType(go.transform))
                        {
                            Debug.LogError("AssetBundle " + name + ": the root's transform cannot become a " + t.Name);
                        }
                    }
                    else
                    {
                        Component added = go.AddComponent(t);
                        if (fields[n][k] != null && added is Animator animator)
                        {
                            animator.ControllerFromJson(fields[n][k]);
                        }
                        else if (fields[n][k] != null)
                        {
                            JsonUtility.FromJsonOverwrite(fields[n][k], added);
                        }
                    }
                }
            }
            return top;
        }

        /// <summary>Splits a line at white space, keeping a {...} JSON object (the serialized fields of the
        /// component named before it) as one token.</summary>
        static List<string> Tokens(string line)
        {
            var tokens = new List<string>();
            int i = 0;
            while (i < line.Length)
            {
                if (char.IsWhiteSpace(line[i]))
                {
                    i++;
                    continue;
                }
                int start = i, depth = 0;
                bool inString = false;
                do
                {
                    char c = line[i];
                    if (inString)
                    {
                        if (c == '\\')
                        {
                            i++;
                        }
                        else if (c == '"')
                        {
                            inString = false;
                        }
                    }
                    else if (c == '"')
                    {
                        inString = true;
                    }
                    else if (c == '{')
                    {
                        depth++;
                    }
                    else if (c == '}')
                    {
                        depth--;
                    }
                    i++;
                }
                while (i < line.Length && (depth > 0 || inString || !char.IsWhiteSpace(line[i])));
                tokens.Add(line.Substring(start, i - start));
            }
            return tokens;
        }

        /// <summary>The direct child of that name, made when missing (with a RectTransform if its line asks for one).</summary>
        static GameObject Child(GameObject parent, string childName, string path, List<(string path, string[] types)> lines)
        {
            foreach (Transform c in parent.transform)
            {
                if (c.name == childName)
                {
                    return c.gameObject;
                }
            }
            Type[] transformTypes = lines.Where(l => l.path == path).SelectMany(l => l.types).Select(ComponentType)
                .Where(t => t != null && t != typeof(Transform) && typeof(Transform).IsAssignableFrom(t)).Take(1).ToArray();
            var go = new GameObject(childName, transformTypes);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        /// <summary>A component type by simple (or full) name: UnityEngine first, then the rest of the stand-ins, then any other loaded assembly.</summary>
        static Type ComponentType(string typeName)
        {
            if (!typeCache.TryGetValue(typeName, out Type found))
            {
                Assembly own = typeof(Component).Assembly;
                found = Candidates(own, typeName).OrderBy(t => t.Namespace == "UnityEngine" ? 0 : 1).FirstOrDefault()
                    ?? AppDomain.CurrentDomain.GetAssemblies().Where(a => a != own).SelectMany(a => Candidates(a, typeName)).FirstOrDefault();
                if (found != null)
                {
                    typeCache[typeName] = found;
                }
            }
            return found;
        }

        static IEnumerable<Type> Candidates(Assembly a, string typeName)
        {
            Type[] types;
            try
            {
                types = a.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            return types.Where(t => (t.Name == typeName || t.FullName == typeName) && typeof(Component).IsAssignableFrom(t)
                && !t.IsAbstract && !t.IsGenericTypeDefinition);
        }
    }
}
