// Stand-in for the Unity engine: sound, animation, physics bodies, colliders, renderers and assets,
// as plain state. Nothing is played, simulated or drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Experimental.Rendering;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        public string state { get; private set; }

        public void Play(string stateName) => state = stateName;
    }

    public enum RigidbodyConstraints { None }

    public enum ForceMode { Force, Acceleration, Impulse }

    public class Rigidbody : Component
    {
        public float mass { get; set; } = 1f;

        public Vector3 velocity { get; set; }

        public Vector3 angularVelocity { get; set; }

        public float maxAngularVelocity { get; set; } = 7f;

        public RigidbodyConstraints constraints { get; set; }

        private Vector3 Change(Vector3 amount, ForceMode mode) => mode switch
        {
            ForceMode.Force => amount * (Time.FrameSeconds / mass),
            ForceMode.Acceleration => amount * Time.FrameSeconds,
            ForceMode.Impulse => amount / mass,
            _ => amount,
        };

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += Change(force, mode);

        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            Vector3 spin = angularVelocity + Change(transform.rotation * torque, mode);
            angularVelocity = spin.magnitude > maxAngularVelocity ? spin.normalized * maxAngularVelocity : spin;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Renderer : Component
    {
        private Material ownMaterial;

        public bool enabled { get; set; } = true;

        public Material material { get => ownMaterial ??= new Material((Shader)null); set => ownMaterial = value; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public static Shader Find(string name) => string.IsNullOrEmpty(name) ? null : new Shader { name = name };

        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id))
            {
                ids[name] = id = ids.Count + 1;
            }
            return id;
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<int, float> floats = new Dictionary<int, float>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; }

        public Color color { get; set; } = Color.white;

        public void SetFloat(int nameID, float value) => floats[nameID] = value;

        public float GetFloat(int nameID) => floats.TryGetValue(nameID, out float value) ? value : 0f;
    }

    public enum TextureFormat { RGBAFloat }

    public enum FilterMode { Point }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height)
        {
        }

        public Texture2D(int width, int height, GraphicsFormat format, TextureCreationFlags flags) : this(width, height)
        {
        }

        public int width { get; internal set; }

        public int height { get; internal set; }

        public FilterMode filterMode { get; set; }
    }

    public static class ImageConversion
    {
        private static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        // Takes the PNG's size from its header; bytes that are not a PNG leave the texture as it was.
        public static bool LoadImage(this Texture2D texture, byte[] data)
        {
            if (data == null || data.Length < 24 || !data.AsSpan(0, 8).SequenceEqual(Signature))
            {
                return false;
            }
            texture.width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            texture.height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f) =>
            new Sprite { texture = texture };
    }

    public class TextAsset : Object
    {
        public TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] bytes { get; }
    }
}

namespace UnityEngine.Experimental.Rendering
{
    public enum GraphicsFormat { B8G8R8A8_SRGB }

    public enum TextureCreationFlags { None }
}
