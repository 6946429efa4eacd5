// Stand-in for the game engine (UnityEngine): animation, materials, renderers, textures, cameras,
// colliders, particles and the Android bridge. Nothing is drawn: each keeps what is set on it.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8,
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public string stringParameter;
    }

    public class AnimationClip : Object
    {
        private readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();

        public float length { get; set; }

        public WrapMode wrapMode { get; set; }

        public AnimationEvent[] events
        {
            get { return m_Events.ToArray(); }
        }

        public void AddEvent(AnimationEvent evt)
        {
            m_Events.Add(evt);
        }
    }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public WrapMode wrapMode;
        public int layer;
        public float weight;
        public float speed = 1f;
        public bool enabled;

        public float length
        {
            get { return clip != null ? clip.length : 0f; }
        }
    }

    /// <summary>
    /// The legacy animation component. It keeps its states, the state playing and the states
    /// queued behind it; nothing is sampled.
    /// </summary>
    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        private readonly List<string> m_Queued = new List<string>();
        private string m_Playing;

        public AnimationState this[string stateName]
        {
            get
            {
                AnimationState state;
                return m_States.TryGetValue(stateName, out state) ? state : null;
            }
        }

        /// <summary>The state playing now, or null.</summary>
        public string playingState
        {
            get { return m_Playing; }
        }

        /// <summary>The states queued behind the one playing, in order.</summary>
        public IList<string> queuedStates
        {
            get { return m_Queued.AsReadOnly(); }
        }

        public int GetClipCount()
        {
            return m_States.Count;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            m_States[newName] = new AnimationState { name = newName, clip = clip, wrapMode = clip.wrapMode, weight = 1f };
        }

        public void RemoveClip(string clipName)
        {
            m_States.Remove(clipName);
            m_Queued.RemoveAll(n => n == clipName);
            if (m_Playing == clipName)
            {
                m_Playing = null;
            }
        }

        public bool Play(string stateName)
        {
            if (!m_States.ContainsKey(stateName))
            {
                return false;
            }
            m_Playing = stateName;
            m_Queued.Clear();
            return true;
        }

        public void CrossFade(string stateName)
        {
            // Unlike Unity, where CrossFade blends into the state over a fade time, this switches
            // at once through Play and clears the queue.
            Play(stateName);
        }

        public AnimationState CrossFadeQueued(string stateName)
        {
            AnimationState state = this[stateName];
            if (state == null)
            {
                return null;
            }
            if (m_Playing == null)
            {
                m_Playing = stateName;
            }
            else
            {
                m_Queued.Add(stateName);
            }
            // The state returned is the named state itself. Unity instead creates a duplicate
            // state for a queued play.
            return state;
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string shaderName)
        {
            // Returns a new shader for any name, where Unity's Shader.Find returns null when no
            // shader has that name.
            return new Shader { name = shaderName };
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; set; }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetColor(string propertyName, Color value)
        {
            m_Colors[propertyName] = value;
        }

        public Color GetColor(string propertyName)
        {
            Color c;
            return m_Colors.TryGetValue(propertyName, out c) ? c : Color.white;
        }
    }

    public class MaterialPropertyBlock
    {
        private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        public void Clear()
        {
            m_Colors.Clear();
        }

        public void SetColor(string propertyName, Color value)
        {
            m_Colors[propertyName] = value;
        }

        public Color GetColor(string propertyName)
        {
            Color c;
            return m_Colors.TryGetValue(propertyName, out c) ? c : Color.clear;
        }

        internal void CopyTo(MaterialPropertyBlock other)
        {
            other.m_Colors.Clear();
            foreach (KeyValuePair<string, Color> pair in m_Colors)
            {
                other.m_Colors[pair.Key] = pair.Value;
            }
        }
    }

    public class Renderer : Component
    {
        private readonly MaterialPropertyBlock m_Block = new MaterialPropertyBlock();

        [SerializeField]
        private Material m_Material;

        public Material material
        {
            // Unlike Unity, whose material getter makes a per-renderer copy of the shared material
            // on first use, this returns the stored material itself.
            get { return m_Material; }
            set { m_Material = value; }
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            properties.CopyTo(m_Block);
        }

        public void GetPropertyBlock(MaterialPropertyBlock dest)
        {
            m_Block.CopyTo(dest);
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }

        public int height { get; protected set; }
    }

    /// <summary>A texture with pixels, blank (transparent black) until something is written.</summary>
    public class Texture2D : Texture
    {
        private readonly Color[] m_Pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            m_Pixels = new Color[width * height];
        }

        /// <summary>Copies a block of the active render texture into this texture.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            RenderTexture rt = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    // With no active render texture this writes transparent black, where Unity
                    // reads from the screen.
                    Color c = rt != null ? rt.m_Pixels[((int)source.y + y) * rt.width + (int)source.x + x] : Color.clear;
                    m_Pixels[(destY + y) * width + destX + x] = c;
                }
            }
        }

        /// <summary>
        /// Empty, unlike Unity, where Apply uploads the pixels to the GPU; here the pixel array is
        /// already the texture's content.
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>An 8-bit RGBA PNG of the pixels.</summary>
        public byte[] EncodeToPNG()
        {
            MemoryStream raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    Color c = m_Pixels[y * width + x];
                    raw.WriteByte(ToByte(c.r));
                    raw.WriteByte(ToByte(c.g));
                    raw.WriteByte(ToByte(c.b));
                    raw.WriteByte(ToByte(c.a));
                }
            }
            MemoryStream packed = new MemoryStream();
            using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal, true))
            {
                raw.Position = 0;
                raw.CopyTo(z);
            }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] header = new byte[13];
            WriteBigEndian(header, 0, (uint)width);
            WriteBigEndian(header, 4, (uint)height);
            header[8] = 8;
            header[9] = 6;
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", packed.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static byte ToByte(float v)
        {
            return (byte)Math.Round(Math.Max(0f, Math.Min(1f, v)) * 255f);
        }

        private static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static void WriteChunk(Stream png, string type, byte[] data)
        {
            byte[] head = new byte[8];
            WriteBigEndian(head, 0, (uint)data.Length);
            for (int i = 0; i < 4; i++)
            {
                head[4 + i] = (byte)type[i];
            }
            png.Write(head, 0, 8);
            png.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= i < 8 ? head[i] : data[i - 8];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            byte[] tail = new byte[4];
            WriteBigEndian(tail, 0, ~crc);
            png.Write(tail, 0, 4);
        }
    }

    public class RenderTexture : Texture
    {
        internal readonly Color[] m_Pixels;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            m_Pixels = new Color[width * height];
        }

        public static RenderTexture active { get; set; }
    }

    /// <summary>A camera. Rendering draws nothing: its target is cleared to blank.</summary>
    public class Camera : Behaviour
    {
        public RenderTexture targetTexture { get; set; }

        /// <summary>
        /// Unlike Unity, where pixelWidth and pixelHeight are read-only and follow the screen or
        /// target, these are settable and start at 640 by 360.
        /// </summary>
        public int pixelWidth { get; set; } = 640;

        public int pixelHeight { get; set; } = 360;

        public void Render()
        {
            if (targetTexture != null)
            {
                Array.Clear(targetTexture.m_Pixels, 0, targetTexture.m_Pixels.Length);
            }
        }
    }

    /// <summary>
    /// Derives from Behaviour here, unlike Unity, where Collider derives directly from Component.
    /// </summary>
    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class ParticleSystem : Component
    {
    }

    /// <summary>
    /// The Android bridge. There is no Java side: every call made through it is kept in Calls, as
    /// "class.member(arguments)", and a static object read from it is a handle on that member.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        public static readonly List<string> Calls = new List<string>();

        private readonly string m_Name;

        public AndroidJavaObject(string className, params object[] args)
        {
            // The constructor arguments are dropped and never recorded in Calls.
            m_Name = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Calls.Add(m_Name + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public void CallStatic(string methodName, params object[] args)
        {
            // Recorded exactly like Call, so Calls cannot tell a static call from an instance one.
            Call(methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(m_Name + "." + fieldName);
        }

        /// <summary>
        /// Empty, where Unity releases the Java reference.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
