// Stand-in for the engine's textures, materials, shaders, meshes, renderers, colliders and cameras.
// Pixels, material textures and floats and mesh arrays hold real values; PNG encoding goes through
// BigGustave. Nothing is drawn: there is no renderer.
using System.Collections.Generic;
using System.Linq;
using BigGustave;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3,
        ARGB32 = 5
    }

    public enum TextureWrapMode
    {
        Repeat,
        Clamp
    }

    public enum FilterMode
    {
        Point,
        Bilinear
    }

    public class Texture : Object
    {
        public TextureWrapMode wrapMode;

        public FilterMode filterMode;

        public int width { get; protected set; }

        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        private Color[] pixels;

        public TextureFormat format { get; }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
            pixels = new Color[width * height];
        }

        /// <summary>
        /// Rows run from the bottom of the image up, as in the engine.
        /// </summary>
        public void SetPixels(Color[] colors)
        {
            for (int i = 0; i < pixels.Length; i++)
            {
                Color c = colors[i];
                pixels[i] = format == TextureFormat.RGB24 ? new Color(c.r, c.g, c.b, 1f) : c;
            }
        }

        public Color[] GetPixels() => (Color[])pixels.Clone();

        public void Apply(bool updateMipmaps)
        {
        }

        public byte[] EncodeToPNG()
        {
            bool alpha = format != TextureFormat.RGB24;
            PngBuilder builder = PngBuilder.Create(width, height, alpha);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Color32 c = pixels[(height - 1 - y) * width + x];
                    builder.SetPixel(new Pixel(c.r, c.g, c.b, c.a, false), x, y);
                }
            }
            return builder.Save();
        }
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        /// <summary>
        /// Every shader counts as included in the build, so each name finds one shader.
        /// </summary>
        public static Shader Find(string name)
        {
            if (!shaders.TryGetValue(name, out Shader shader))
            {
                shader = new Shader { name = name };
                shaders[name] = shader;
            }
            return shader;
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Shader shader;

        public Color color = Color.white;

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            color = source.color;
            textures = new Dictionary<string, Texture>(source.textures);
            floats = new Dictionary<string, float>(source.floats);
        }

        public Texture mainTexture
        {
            get => GetTexture("_MainTex");
            set => SetTexture("_MainTex", value);
        }

        public Texture GetTexture(string name) => textures.TryGetValue(name, out Texture t) ? t : null;

        public void SetTexture(string name, Texture value) => textures[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out float f) ? f : 0f;

        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public class Mesh : Object
    {
        /// <summary>
        /// These are plain array fields: reading one gives the stored array itself, so editing its
        /// elements edits the mesh, whereas Unity copies mesh arrays on every get and set.
        /// </summary>
        public Vector3[] vertices = new Vector3[0];

        public Vector2[] uv = new Vector2[0];

        public int[] triangles = new int[0];

        public Vector3[] normals = new Vector3[0];

        public void MarkDynamic()
        {
        }

        public void Optimize()
        {
        }

        public void RecalculateTangents()
        {
        }

        /// <summary>
        /// Each vertex normal is the normalised sum of the face normals around it.
        /// </summary>
        public void RecalculateNormals()
        {
            Vector3[] sums = new Vector3[vertices.Length];
            for (int i = 0; i + 2 < triangles.Length; i += 3)
            {
                int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
                Vector3 n = Vector3.Cross(vertices[b] - vertices[a], vertices[c] - vertices[a]);
                sums[a] += n;
                sums[b] += n;
                sums[c] += n;
            }
            normals = sums.Select(n => n.normalized).ToArray();
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;

        /// <summary>
        /// Returns the shared mesh itself, unlike Unity, which gives the first read of mesh its own
        /// copy.
        /// </summary>
        public Mesh mesh
        {
            get => sharedMesh;
            set => sharedMesh = value;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;

        public Material sharedMaterial;

        /// <summary>
        /// Returns the shared material itself, unlike Unity, where the first read of material gives
        /// the renderer its own copy.
        /// </summary>
        public Material material
        {
            get => sharedMaterial;
            set => sharedMaterial = value;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class MeshCollider : Component
    {
        public bool enabled = true;

        public Mesh sharedMesh;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first enabled camera whose GameObject is tagged MainCamera.
        /// </summary>
        public static Camera main => Frames.Live().Where(go => go.tag == "MainCamera" && go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class ComputeBuffer
    {
    }

    public class ComputeShader : Object
    {
    }

    public class RenderTexture : Texture
    {
    }

    public class Sprite : Object
    {
    }
}
