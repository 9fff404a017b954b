/*
 * Builds and paints one layer of a composed backdrop. The layer has a 33 by 33 vertex grid mesh
 * shaped by fov and distance, a layerShader material fed three canvas textures (mask, level and
 * distort), and two disabled mesh colliders, one of them double-sided. Update does a full rebuild
 * through InitObjects when resetTextures is set or textureSize differs from appTextureSize. It
 * recomputes only the vertices when fov or distance changed, and runs Compose while isComposing is
 * on. Import and Export carry settings and textures in one fixed field order. UniverseComposer,
 * stored in composer, calls them for whole documents.
 */
using BlackBoxUtils = BlackboxUtils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace UniverseBox
{
    public class ComposeLayer : MonoBehaviour
    {
        public Shader layerShader;

        public Shader brushShader;

        [HideInInspector]
        public UniverseComposer composer;

        [Header("Basic Settings")]
        public Texture2D baseTexture;

        public EBlendMode blendMode;

        public float multiplier;

        [ColorUsage(true, true)]
        public Color tintColor;

        public float fov;

        public float distance;

        public int sortingOrder;

        [Header("Canvas Texture Settings")]
        public int textureSize;

        [ColorUsage(true, true)]
        public Color startColor;

        public float startLevel;

        /// <summary>
        /// When true, the next Update rebuilds the mesh, material and all three canvas textures.
        /// ResetTextures clears it again.
        /// </summary>
        public bool resetTextures;

        /// <summary>
        /// The size the current canvas textures were made with. Update compares it with
        /// textureSize, so editing textureSize forces a full rebuild on the next frame.
        /// </summary>
        public int appTextureSize;

        public Color appStartColor;

        public float appStartLevel;

        [Header("Compose")]
        public bool isComposing;

        public bool locked;

        public Texture2D brushTex;

        public Vector2 brushSize;

        public float brushRotation;

        public float brushOpacity;

        public EPaintTarget brushPaintTarget;

        public EPaintMode brushPaintMode;

        [ColorUsage(true, true)]
        public Color brushColor;

        public float levelDirection;

        public float distortAmount;

        public bool erase;

        public int baseTexIndex;

        public int brushTexIndex;

        public Texture2D maskTex;

        public Texture2D levelTex;

        public Texture2D distortTex;

        /// <summary>
        /// CPU-side pixel arrays for the three canvas textures. ResetTextures fills them with
        /// appTextureSize squared entries each, and Import reads them back from the imported
        /// textures.
        /// </summary>
        public Color[] maskColors;

        public Color[] levelColors;

        public Color[] distortColors;

        /// <summary>
        /// mc gets the single-sided mesh and mcx the double-sided meshx. Both are MeshColliders on
        /// the same object, told apart only by these fields.
        /// </summary>
        public MeshFilter mf;

        public MeshRenderer mr;

        public MeshCollider mc;

        public MeshCollider mcx;

        public Mesh mesh;

        public Mesh meshx;

        /// <summary>
        /// Quads per side of the grid. With 32 this gives 33 × 33 = 1089 vertices, 32 × 32 × 2 =
        /// 2048 triangles and 2048 × 3 = 6144 indices.
        /// </summary>
        public const int kSegment = 32;

        public const int kVertexCount = (kSegment + 1) * (kSegment + 1);

        public const int kFaceCount = kSegment * kSegment * 2;

        public const int kIndexCount = kFaceCount * 3;

        public Vector3[] verts;

        public Vector2[] uvs;

        public int[] indices;

        public Vector3[] vertsx;

        public Vector2[] uvsx;

        public Material material;

        public Material brushMaterial;

        /// <summary>
        /// fov and distance as of the last Update. A mismatch with the live values makes Update
        /// recompute the vertices once.
        /// </summary>
        public float display_fov;

        public float display_distance;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Awake()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start()
        {
            // This forces the first Update to build the mesh, material and textures; a layer that
            // Import gave textures keeps them.
            resetTextures |= maskTex == null;
            // Painting always starts switched off, whatever value was serialized on the object.
            isComposing = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnDestroy()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update()
        {
            // The full rebuild is checked first because InitObjects also recomputes the vertices.
            // The fov and distance branch only matters when no rebuild happens.
            if (resetTextures
                || appTextureSize != textureSize)
            {
                InitObjects(true); // CalcVerts -> CalcUVAndIndices
            }
            else if (display_fov != fov ||
                display_distance != distance)
            {
                CalcVerts();
            }

            // Stored after both checks, so each change to fov or distance is acted on exactly
            // once.
            display_fov = fov;
            display_distance = distance;

            if (isComposing)
            {
                Compose();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Compose()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnGUI()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawColorGUI(Rect rect, Color color)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawOnce(Vector2 center)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckShader()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitObjects(bool resetTextures)
        {
            // Releases the previous meshes, materials and colliders before new ones are made. The
            // MeshFilter and MeshRenderer stay: Destroy would remove them at the end of the frame.
            DestroyObjects();
            mr = GetComponent<MeshRenderer>();
            if (mr != null)
            {
                // The new material is also kept in the material field so DestroyObjects can free
                // it later. It takes the current textures, which ResetTextures then replaces.
                material = mr.material = new Material(layerShader);
                material.mainTexture = maskTex;
                material.SetTexture("_NormalMap", levelTex);
                material.SetTexture("_DistortMap", distortTex);
            }
            // The new Mesh goes both to the MeshFilter and to the mesh field, so DestroyObjects
            // can free it on the next rebuild.
            mf = GetComponent<MeshFilter>();
            if (mf != null)
            {
                mesh = mf.mesh = new Mesh();
            }
            // Marked dynamic, as CalcVerts rewrites its vertices on every fov or distance change.
            mesh.MarkDynamic();
            // Only a reset makes new textures. Otherwise the material keeps the textures assigned
            // above, such as those Import loaded.
            if (resetTextures)
            {
                ResetTextures();
            }
            // CalcVerts also builds the UVs and indices and uploads everything to mesh and the
            // colliders, so the layer is complete when this returns.
            CalcVerts();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetTextures()
        {
            // The size and flag are updated first, so Update sees no pending rebuild on the next
            // frame.
            appTextureSize = textureSize;
            resetTextures = false;

            // Old textures still on the material are destroyed. Destroy takes effect only at the
            // end of the frame, so each slot is nulled at once.
            Texture tex = material.mainTexture;
            if (tex != null)
            {
                Destroy(tex);
                material.mainTexture = null;
            }
            Texture normalmap = material.GetTexture("_NormalMap");
            if (normalmap != null)
            {
                Destroy(normalmap);
                material.SetTexture("_NormalMap", null);
            }
            Texture distortmap = material.GetTexture("_DistortMap");
            if (distortmap != null)
            {
                Destroy(distortmap);
                material.SetTexture("_DistortMap", null);
            }

            // The mask starts fully transparent (Color.clear) as ARGB32 with clamp wrap and
            // bilinear filtering. For a textureSize of 512 that is 262144 pixels.
            maskTex = new Texture2D(appTextureSize, appTextureSize, TextureFormat.ARGB32, false)
            {
                name = "_Mask",
                wrapMode = TextureWrapMode.Clamp,
                filterMode = FilterMode.Bilinear
            };
            material.mainTexture = maskTex;
            material.color = Color.white;
            maskColors = new Color[appTextureSize * appTextureSize];
            for (int i = 0; i < maskColors.Length; i++)
            {
                maskColors[i] = Color.clear;
            }
            maskTex.SetPixels(maskColors);
            // Apply(false) uploads the pixels without building mipmaps, matching the textures'
            // mipChain of false.
            maskTex.Apply(false);

            // levelColors keeps Clamp01(startLevel) in alpha, so 1.4 becomes 1 and −0.2 becomes 0.
            // The RGB24 texture itself stores only the rgb channels.
            levelTex = new Texture2D(appTextureSize, appTextureSize, TextureFormat.RGB24, false)
            {
                name = "_Normal",
                wrapMode = TextureWrapMode.Clamp,
                filterMode = FilterMode.Bilinear
            };
            material.SetTexture("_NormalMap", levelTex);
            Color color = new Color(startColor.r, startColor.g, startColor.b, Mathf.Clamp01(startLevel));
            levelColors = new Color[appTextureSize * appTextureSize];
            for (int i = 0; i < levelColors.Length; i++)
            {
                levelColors[i] = color;
            }
            levelTex.SetPixels(levelColors);
            levelTex.Apply(false);

            // The distort texture starts as a uniform mid-grey of 0.5 in every channel, in RGB24.
            distortTex = new Texture2D(appTextureSize, appTextureSize, TextureFormat.RGB24, false)
            {
                name = "_Distort",
                wrapMode = TextureWrapMode.Clamp,
                filterMode = FilterMode.Bilinear
            };
            material.SetTexture("_DistortMap", distortTex);
            distortColors = new Color[appTextureSize * appTextureSize];
            for (int i = 0; i < distortColors.Length; i++)
            {
                distortColors[i] = new Color(0.5f, 0.5f, 0.5f, 1f);
            }
            distortTex.SetPixels(distortColors);
            distortTex.Apply(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DestroyObjects()
        {
            // Both colliders are found with GetComponent<MeshCollider>, which returns the first
            // one. Because mc is removed with DestroyImmediate, the second lookup finds the other
            // collider.
            mc = GetComponent<MeshCollider>();
            if (mc != null)
            {
                DestroyImmediate(mc);
            }
            if (mesh != null)
            {
                // mesh is released with the deferred Destroy, while the colliders and meshx go at
                // once.
                Destroy(mesh);
            }
            mcx = GetComponent<MeshCollider>();
            if (mcx != null)
            {
                DestroyImmediate(mcx);
            }
            if (meshx != null)
            {
                DestroyImmediate(meshx);
            }
            // Materials are freed only when mr was set by an earlier InitObjects.
            if (mr != null)
            {
                if (material != null)
                {
                    Destroy(material);
                }
                if (brushMaterial != null)
                {
                    Destroy(brushMaterial);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalcVerts()
        {
            // Vertices are filled row by row, so the index is row × 33 + column. CalcUVAndIndices
            // builds its UVs and triangles in the same order.
            verts = new Vector3[kVertexCount];
            int vertex = 0;
            for (int row = 0; row <= kSegment; row++)
            {
                for (int column = 0; column <= kSegment; column++)
                {
                    float y = (float)row / kSegment;
                    float x = (float)column / kSegment;
                    Vector2 v = new Vector2(x, y);
                    // f is the distance of (x, y) from the (0,0) corner, from 0 up to √2 at (1,1).
                    float f = Mathf.Sqrt(v.x * v.x + v.y * v.y);
                    // tan(atan2(x, 1)) equals x, so taper is x − 1.
                    float angle = Mathf.Atan2(v.x, 1f);
                    float taper = Mathf.Tan(angle) - 1f;
                    // Worked values: at (0,0), f = 0 and tan(0) = 0, so the vertex is at the
                    // origin. At x = 1, y = 0 with fov 90 and distance 10, f = 1 and tan(45°) = 1,
                    // giving (1, 1, −10) × 10 = (10, 10, −100). At x = 0, y = 1, taper is −1 and
                    // the first component is −2 before scaling.
                    Vector3 position = new Vector3(((x - 0.5f) * 2f) * (1f - y * taper), 1f, -distance) * distance * Mathf.Tan(fov * f * Mathf.Deg2Rad / 2.0f);
                    verts[vertex] = position;
                    vertex++;
                }
            }
            // Each vertex rebuild also redoes the UVs and indices and re-uploads the meshes and
            // colliders.
            CalcUVAndIndices();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalcUVAndIndices()
        {
            uvs = new Vector2[kVertexCount];
            int vertex = 0;
            for (int row = 0; row <= kSegment; row++)
            {
                for (int column = 0; column <= kSegment; column++)
                {
                    Vector2 uv = new Vector2();
                    // The UV matches the grid position, column/32 across and row/32 up, from (0,0)
                    // to (1,1).
                    uv.x = (float)column / kSegment;
                    uv.y = (float)row / kSegment;
                    uvs[vertex] = uv;
                    vertex++;
                }
            }
            indices = new int[kIndexCount];
            int triangle = 0;
            // rowVertex is the lower-left vertex of the current quad and nextRowVertex the vertex
            // 33 above it. Each quad gives triangles (r, r+1, r+33) and (r+1, r+34, r+33), so the
            // first quad is (0,1,33) and (1,34,33).
            int rowVertex = 0;
            int nextRowVertex = kSegment + 1;
            int quad = 0;
            while (quad < kSegment * kSegment)
            {
                indices[2 + triangle * 3] = nextRowVertex;
                indices[1 + triangle * 3] = rowVertex + 1;
                indices[triangle * 3] = rowVertex;
                indices[5 + triangle * 3] = nextRowVertex;
                indices[4 + triangle * 3] = nextRowVertex + 1;
                indices[3 + triangle * 3] = rowVertex + 1;
                nextRowVertex++;
                rowVertex++;
                triangle += 2;
                // The last vertex of a row starts no quad, so both counters skip it. For example,
                // after the 32nd quad rowVertex reaches 32, 32 % 33 == 32, and it moves to 33, the
                // start of row 1.
                if (rowVertex % (kSegment + 1) == kSegment)
                {
                    nextRowVertex++;
                    rowVertex++;
                }
                quad++;
            }

            // With no mesh yet, InitObjects makes one. Its CalcVerts runs this method again, so
            // the grid is uploaded twice before this call continues.
            if (mesh == null)
            {
                InitObjects(resetTextures);
            }
            mesh.vertices = verts;
            mesh.uv = uvs;
            mesh.triangles = indices;
            mesh.RecalculateNormals();
            mesh.RecalculateTangents();
            // The normals are read back after recalculation, so they match the vertices just set.
            Vector3[] normals = mesh.normals;
            vertsx = new Vector3[normals.Length];
            uvsx = new Vector2[normals.Length];
            for (int i = 0; i < normals.Length; i++)
            {
                Vector3 normal = normals[i];
                vertsx[i] = verts[i] + normal.normalized * 0.001f;
                uvsx[i] = new Vector2(1f - uvs[i].x, uvs[i].y);
            }
            // bothWays is the index list followed by its full reverse. Reversing the whole array
            // flips each triangle's winding (a,b,c becomes c,b,a) without breaking triangle
            // boundaries, so meshx has every face in both windings.
            int[] bothWays = new int[indices.Length * 2];
            indices.CopyTo(bothWays, 0);
            int[] reversed = new int[indices.Length];
            indices.CopyTo(reversed, 0);
            Array.Reverse(reversed);
            reversed.CopyTo(bothWays, indices.Length);
            if (meshx == null)
            {
                meshx = new Mesh();
            }
            meshx.vertices = verts;
            meshx.triangles = bothWays;
            meshx.Optimize();

            // mc reuses the first MeshCollider on the object or adds one.
            if (mc == null)
            {
                mc = GetComponent<MeshCollider>();
                if (mc == null)
                {
                    mc = gameObject.AddComponent<MeshCollider>();
                }
            }
            mc.sharedMesh = mesh;
            mc.enabled = false;
            
            if (mcx == null)
            {
                mcx = GetComponent<MeshCollider>();
                // mcx must be a different component from mc. If GetComponent only returns mc, a
                // second collider is added.
                if (mcx == null || mcx == mc)
                {
                    mcx = gameObject.AddComponent<MeshCollider>();
                }
            }
            mcx.sharedMesh = meshx;
            mcx.enabled = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Import(BinaryReader r)
        {
            // Fields are read in exactly the order Export writes them, so a change to one must be
            // mirrored in the other.
            layerShader = Shader.Find(r.ReadString());
            brushShader = Shader.Find(r.ReadString());
            BlackBoxUtils.ImportAsset(ref baseTexture, r);
            blendMode = (EBlendMode)r.ReadInt32();
            multiplier = r.ReadSingle();
            // Colours come back as four Color32 bytes, converted to 0..1 floats.
            tintColor = new Color32(r.ReadByte(), r.ReadByte(), r.ReadByte(), r.ReadByte());
            fov = r.ReadSingle();
            distance = r.ReadSingle();
            sortingOrder = r.ReadInt32();
            textureSize = r.ReadInt32();
            startColor = new Color32(r.ReadByte(), r.ReadByte(), r.ReadByte(), r.ReadByte());
            startLevel = r.ReadSingle();
            // If the stored flag is true, the next Update discards the imported textures and makes
            // fresh ones.
            resetTextures = r.ReadBoolean();
            BlackBoxUtils.ImportAsset(ref maskTex, r);
            BlackBoxUtils.ImportAsset(ref levelTex, r);
            BlackBoxUtils.ImportAsset(ref distortTex, r);
            // Matching appTextureSize to textureSize keeps Update from rebuilding on size alone.
            appTextureSize = textureSize;
            // Each pixel cache is null when its imported texture is null.
            maskColors = maskTex?.GetPixels();
            levelColors = levelTex?.GetPixels();
            distortColors = distortTex?.GetPixels();
            brushTex = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Export(BinaryWriter w)
        {
            // Both shaders must be non-null here. Only their names are stored, and Import resolves
            // them with Shader.Find.
            w.Write(layerShader.name);
            w.Write(brushShader.name);
            BlackBoxUtils.ExportAsset(baseTexture, w);
            w.Write((int)blendMode);
            w.Write(multiplier);
            // Colour channels are stored as one byte each, so only 0..1 round-trips and HDR values
            // above 1 come back as 1. Example: 0.5 → 127 → about 0.498 after import.
            w.Write((byte)(Mathf.Clamp01(tintColor.r) * 255));
            w.Write((byte)(Mathf.Clamp01(tintColor.g) * 255));
            w.Write((byte)(Mathf.Clamp01(tintColor.b) * 255));
            w.Write((byte)(Mathf.Clamp01(tintColor.a) * 255));
            w.Write(fov);
            w.Write(distance);
            w.Write(sortingOrder);
            w.Write(textureSize);
            w.Write((byte)(Mathf.Clamp01(startColor.r) * 255));
            w.Write((byte)(Mathf.Clamp01(startColor.g) * 255));
            w.Write((byte)(Mathf.Clamp01(startColor.b) * 255));
            w.Write((byte)(Mathf.Clamp01(startColor.a) * 255));
            w.Write(startLevel);
            w.Write(resetTextures);
            BlackBoxUtils.ExportAsset(maskTex, w);
            BlackBoxUtils.ExportAsset(levelTex, w);
            BlackBoxUtils.ExportAsset(distortTex, w);
        }
    }
}
