// Stand-in for part of the Unity engine (headless): renderers, materials, textures, sprites, fonts,
// Canvas, Animator, audio and particles. Nothing is drawn or heard; every value given is kept.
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

        public Shader shader { get { return m_Shader; } set { m_Shader = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
        public Texture mainTexture { get { return m_MainTexture; } set { m_MainTexture = value; } }
        public void SetColor(string property, Color c) { if (property == "_Color") m_Color = c; else m_Properties[property] = c; }
        public Color GetColor(string property) { object v; return property == "_Color" ? m_Color : m_Properties.TryGetValue(property, out v) && v is Color ? (Color)v : Color.clear; }
        public void SetFloat(string property, float f) { m_Properties[property] = f; }
        public float GetFloat(string property) { object v; return m_Properties.TryGetValue(property, out v) && v is float ? (float)v : 0f; }
        public bool HasProperty(string property) { return property == "_Color" || m_Properties.ContainsKey(property); }
    }

    public class Texture : Object
    {
        internal int m_Width, m_Height;
        protected Texture() { }
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { m_Width = width; m_Height = height; }
        Texture2D() { m_Width = 1; m_Height = 1; }
        public void Apply() { }
        /// <summary>No decoding: the bytes are kept, the size stays.</summary>
        public bool LoadImage(byte[] data) { m_Data = data; return data != null && data.Length > 0; }
        public byte[] EncodeToPNG() { return m_Data ?? new byte[0]; }
        byte[] m_Data;
    }

    public sealed class Sprite : Object
    {
        Texture2D m_Texture;
        Rect m_Rect;
        Vector2 m_Pivot;
        float m_PixelsPerUnit = 100f;
        Sprite() { }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { m_Texture = texture, m_Rect = rect, m_Pivot = pivot, m_PixelsPerUnit = pixelsPerUnit };
        }

        public Texture2D texture { get { return m_Texture; } }
        public Rect rect { get { return m_Rect; } }
        public Vector2 pivot { get { return m_Pivot; } }
        public float pixelsPerUnit { get { return m_PixelsPerUnit; } }
    }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
    }

    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public enum TextAnchor { UpperLeft = 0, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public sealed class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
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
        bool m_Enabled = true;
        Material[] m_Materials;
        int m_SortingOrder;
        string m_SortingLayerName = "Default";

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isVisible { get { return m_Enabled && gameObject != null && gameObject.activeInHierarchy; } }
        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
        public string sortingLayerName { get { return m_SortingLayerName; } set { m_SortingLayerName = value; } }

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
        public Material sharedMaterial { get { return Shared[0]; } set { Shared[0] = value; } }
        public Material[] materials { get { return (Material[])Instanced.Clone(); } set { m_Materials = value == null ? null : (Material[])value.Clone(); } }
        public Material[] sharedMaterials { get { return (Material[])Shared.Clone(); } set { m_Materials = value == null ? null : (Material[])value.Clone(); } }
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }

    public sealed class SpriteRenderer : Renderer
    {
        Sprite m_Sprite;
        Color m_Color = Color.white;
        bool m_FlipX, m_FlipY;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
        public bool flipX { get { return m_FlipX; } set { m_FlipX = value; } }
        public bool flipY { get { return m_FlipY; } set { m_FlipY = value; } }
    }

    public sealed class MeshRenderer : Renderer { }

    public class RuntimeAnimatorController : Object { }

    /// <summary>The current state of an Animator without clips: its length is 0.</summary>
    public struct AnimatorStateInfo
    {
        internal string m_Name;
        internal int m_Hash;
        public float length { get { return 0f; } }
        public float normalizedTime { get { return 1f; } }
        public bool loop { get { return false; } }
        public int shortNameHash { get { return m_Hash; } }
        public int fullPathHash { get { return m_Hash; } }
        public bool IsName(string name) { return m_Name == name || Animator.StringToHash(name) == m_Hash; }
    }

    /// <summary>Keeps the last state played and the parameters set; has no clips, so nothing ever plays out.</summary>
    public sealed class Animator : Behaviour
    {
        string m_State = "";
        int m_StateHash;
        float m_Speed = 1f;
        readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get { return m_Speed; } set { m_Speed = value; } }
        public bool applyRootMotion { get; set; }

        public static int StringToHash(string name)
        {
            // A stable hash (FNV-1a) of the state name.
            unchecked
            {
                uint h = 2166136261u;
                foreach (char c in name ?? "") { h ^= c; h *= 16777619u; }
                return (int)h;
            }
        }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime) { m_State = stateName ?? ""; m_StateHash = StringToHash(m_State); }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer, float normalizedTime) { m_State = null; m_StateHash = stateNameHash; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { m_Name = m_State, m_Hash = m_StateHash }; }

        public void SetTrigger(string name) { m_Params[StringToHash(name)] = true; }
        public void ResetTrigger(string name) { m_Params.Remove(StringToHash(name)); }
        public void SetBool(string name, bool value) { m_Params[StringToHash(name)] = value; }
        public bool GetBool(string name) { object v; return m_Params.TryGetValue(StringToHash(name), out v) && v is bool && (bool)v; }
        public void SetInteger(string name, int value) { m_Params[StringToHash(name)] = value; }
        public int GetInteger(string name) { object v; return m_Params.TryGetValue(StringToHash(name), out v) && v is int ? (int)v : 0; }
        public void SetFloat(string name, float value) { m_Params[StringToHash(name)] = value; }
        public float GetFloat(string name) { object v; return m_Params.TryGetValue(StringToHash(name), out v) && v is float ? (float)v : 0f; }
        public void Rebind() { }
        public void Update(float deltaTime) { }
    }

    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

    public sealed class AudioClip : Object
    {
        AudioClip() { }
        public float length { get { return 0f; } }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip c = new AudioClip();
            c.name = name;
            return c;
        }
    }

    /// <summary>isPlaying follows Play/Stop/Pause/UnPause (no clip ever ends by itself).</summary>
    public sealed class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        bool m_Playing, m_Paused, m_Loop, m_Mute, m_PlayOnAwake = true;
        float m_Volume = 1f, m_Pitch = 1f;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public bool mute { get { return m_Mute; } set { m_Mute = value; } }
        public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
        public float time { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }
        public bool isPlaying { get { return m_Playing && !m_Paused; } }

        public void Play() { m_Playing = true; m_Paused = false; time = 0f; }
        public void Play(ulong delay) { Play(); }
        public void Stop() { m_Playing = false; m_Paused = false; }
        public void Pause() { if (m_Playing) m_Paused = true; }
        public void UnPause() { m_Paused = false; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; }
        public static bool pause { get; set; }
        static AudioListener() { volume = 1f; }
    }

    /// <summary>Play/Stop/Pause keep isPlaying; Emit counts particles that are never simulated.</summary>
    public sealed class ParticleSystem : Component
    {
        bool m_Playing, m_Paused;
        int m_ParticleCount;
        public bool isPlaying { get { return m_Playing && !m_Paused; } }
        public bool isPaused { get { return m_Paused; } }
        public bool isStopped { get { return !m_Playing; } }
        public bool isEmitting { get { return m_Playing && !m_Paused; } }
        public int particleCount { get { return m_ParticleCount; } }
        public void Play() { m_Playing = true; m_Paused = false; }
        public void Play(bool withChildren) { Play(); }
        public void Stop() { m_Playing = false; m_Paused = false; m_ParticleCount = 0; }
        public void Stop(bool withChildren) { Stop(); }
        public void Pause() { if (m_Playing) m_Paused = true; }
        public void Clear() { m_ParticleCount = 0; }
        public void Emit(int count) { m_ParticleCount += Math.Max(0, count); }
    }
}
