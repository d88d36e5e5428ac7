// Stand-in for the engine's AssetBundle (UnityEngine). A bundle file here is plain text: one line
// per object path under the root ("." is the root itself), then the names of the components that
// object carries, e.g. "Model/TheCollider BoxCollider"; blank lines and lines starting with # are
// skipped. mainAsset builds that hierarchy once, outside the scene, rooted at the bundle's name.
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
            foreach (string raw in source.Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length > 0 && !line.StartsWith("#"))
                {
                    string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    lines.Add((parts[0].Trim('/'), parts.Skip(1).ToArray()));
                }
            }
            GameObject top = EngineHost.NewPrefab(name);
            foreach (var (path, types) in lines)
            {
                GameObject go = top;
                if (path != ".")
                {
                    string[] names = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
                    for (int k = 0; k < names.Length; k++)
                    {
                        go = Child(go, names[k], string.Join("/", names, 0, k + 1), lines);
                    }
                }
                foreach (string typeName in types)
                {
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
                        go.AddComponent(t);
                    }
                }
            }
            return top;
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
