// Stand-in for part of the Unity engine (headless): renderers, materials, textures, sprites, fonts,
// Canvas, Animator, audio and particles. Nothing is drawn or heard; the values the game reads back are kept.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        Shader() { }
        public static Shader Find(string name)
        {
            Shader s;
            if (!s_Shaders.TryGetValue(name, out s) || IsNull(s)) { s = new Shader(); s.name = name; s_Shaders[name] = s; }
            return s;
        }
    }

    public class Material : Object
    {
        Shader m_Shader;
        Color m_Color = Color.white;
        Texture m_MainTexture;
        readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();
        internal Renderer m_Owner;   // the renderer this instance was made for (Renderer.material)

        public Material(Shader shader) { m_Shader = shader; }
        public Material(Material source)
        {
            m_Shader = source.m_Shader; m_Color = source.m_Color; m_MainTexture = source.m_MainTexture;
            foreach (KeyValuePair<string, object> kv in source.m_Properties) m_Properties[kv.Key] = kv.Value;
            name = source.name;
        }
        Material() { }

        public Color color { get { return m_Color; } set { m_Color = value; } }
    }

    public class Texture : Object
    {
        internal int m_Width, m_Height;
        protected Texture() { }
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
        Texture2D() { m_Width = 1; m_Height = 1; }
    }

    public sealed class Sprite : Object
    {
        Sprite() { }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite();
        }
    }

    public sealed class Font : Object
    {
        public Font() { }
    }

    public sealed class Canvas : Behaviour
    {
        public float scaleFactor { get; set; }
        Canvas() { scaleFactor = 1f; }
    }

    /// <summary>
    /// A renderer's materials array always holds at least one material (made on first use). As in Unity,
    /// the material/materials getters give this renderer its own copies of shared materials (so a colour
    /// set through them changes this renderer only); sharedMaterial(s) give the shared ones.
    /// </summary>
    public class Renderer : Component
    {
        Material[] m_Materials;

        Material[] Shared
        {
            get
            {
                if (m_Materials == null || m_Materials.Length == 0)
                {
                    Material m = new Material(Shader.Find("Sprites/Default"));
                    m.name = "Default Material";
                    m.m_Owner = this;
                    m_Materials = new Material[] { m };
                }
                return m_Materials;
            }
        }

        Material[] Instanced
        {
            get
            {
                Material[] mats = Shared;
                for (int i = 0; i < mats.Length; i++)
                {
                    Material m = mats[i];
                    if (m == null || ReferenceEquals(m.m_Owner, this)) continue;
                    Material copy = new Material(m);
                    copy.name = m.name + " (Instance)";
                    copy.m_Owner = this;
                    mats[i] = copy;
                }
                return mats;
            }
        }

        public Material material { get { return Instanced[0]; } set { Shared[0] = value; } }
        public Material[] materials { get { return (Material[])Instanced.Clone(); } set { m_Materials = value == null ? null : (Material[])value.Clone(); } }
    }

    public sealed class SpriteRenderer : Renderer
    {
        Sprite m_Sprite;
        Color m_Color = Color.white;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
    }

    /// <summary>The current state of an Animator without clips: its length is 0.</summary>
    public struct AnimatorStateInfo
    {
        public float length { get { return 0f; } }
    }

    /// <summary>Has no clips, so nothing ever plays out.</summary>
    public sealed class Animator : Behaviour
    {
        public void Play(string stateName) { }
        public void Play(int stateNameHash) { }
        public void Update(float deltaTime) { }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
    }

    public enum AudioRolloffMode { Linear = 1 }

    public sealed class AudioClip : Object
    {
        AudioClip() { }
    }

    /// <summary>isPlaying follows Play/Pause/UnPause (no clip ever ends by itself).</summary>
    public sealed class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        bool m_Playing, m_Paused, m_Loop;
        float m_Volume = 1f, m_Pitch = 1f;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
        public float time { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }
        public bool isPlaying { get { return m_Playing && !m_Paused; } }

        public void Play() { m_Playing = true; m_Paused = false; time = 0f; }
        public void Pause() { if (m_Playing) m_Paused = true; }
        public void UnPause() { m_Paused = false; }
    }

    /// <summary>Nothing is simulated: Play and Emit do nothing.</summary>
    public sealed class ParticleSystem : Component
    {
        public void Play() { }
        public void Emit(int count) { }
    }
}
