// Stand-in for the engine's Material and Shader (UnityEngine): named shader properties (colors,
// floats, textures) that renderers draw with.
using System.Collections.Generic;
using System.Collections.Immutable;

namespace UnityEngine
{
    public class Material : Object
    {
        /// <summary>The material every new renderer starts with; made anew on EngineHost.Reset.</summary>
        internal static Material Default { get; private set; } = MakeDefault();
        /// <summary>The renderer that made this material as its own copy, if any.</summary>
        internal Renderer instanceOwner;

        // Immutable maps: a plain memberwise copy of a material never shares later changes.
        ImmutableDictionary<string, Color> colors = ImmutableDictionary<string, Color>.Empty.Add("_Color", Color.white);
        ImmutableDictionary<string, float> floats = ImmutableDictionary<string, float>.Empty;
        ImmutableDictionary<string, Texture> textures = ImmutableDictionary<string, Texture>.Empty.Add("_MainTex", null);

        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            colors = source.colors;
            floats = source.floats;
            textures = source.textures;
        }

        public Color color
        {
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public void SetColor(string name, Color value) => colors = colors.SetItem(name, value);
        public void SetFloat(string name, float value) => floats = floats.SetItem(name, value);
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
        public void SetTexture(string name, Texture value) => textures = textures.SetItem(name, value);
        public Texture GetTexture(string name) => textures.GetValueOrDefault(name);

        static Material MakeDefault() => new Material(Shader.Find("Default")) { name = "Default" };

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Hook()
        {
            EngineHost.OnReset += () =>
            {
                Shader.Reset();
                Default = MakeDefault();
            };
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> known = new Dictionary<string, Shader>();

        /// <summary>The shader of that name, one object per name.</summary>
        public static Shader Find(string name)
        {
            if (!known.TryGetValue(name, out Shader s))
            {
                s = new Shader { name = name };
                known[name] = s;
            }
            return s;
        }

        internal static void Reset() => known.Clear();

        Shader()
        {
        }
    }
}
