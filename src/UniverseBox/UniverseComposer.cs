using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

namespace UniverseBox
{
    public class UniverseComposer : MonoBehaviour
    {
        [Header("Compose")]
        public string docPath;

        public string genDir;

        public bool generate;

        [Header("Runtime Compose")]
        public bool addLayer;

        [Header("References")]
        public ComposeLayer layerPrefab;

        public Texture2D[] baseTextures;

        public Texture2D[] brushTextures;

        public float timeSinceLastSave;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start()
        {
            if (docPath == null || docPath == "")
            {
                docPath = Application.productName + ".uniusecomposer";
            }
            LoadDocument();
            timeSinceLastSave = 0f;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update()
        {
            timeSinceLastSave += Time.deltaTime;
            if (timeSinceLastSave >= 180f)
            {
                SaveDocument();
                timeSinceLastSave = 0f;
            }
            if (addLayer)
            {
                addLayer = false;
                AddLayer(transform);
            }
            if (generate)
            {
                generate = false;
                Generate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnDestroy()
        {
            SaveDocument();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComposeLayer AddLayer(Transform trans)
        {
            ComposeLayer layer = Instantiate(layerPrefab, trans).GetComponent<ComposeLayer>();

            layer.composer = this;
            layer.brushColor = Color.white;
            return layer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Import(BinaryReader r)
        {
            int childCount = r.ReadInt32();
            for (int i = childCount - 1; i >= 0; i--)
            {
                string kind = r.ReadString();
                if (kind == "ComposeLayer")
                {
                    ComposeLayer cl = AddLayer(transform);
                    cl.Import(r);
                    cl.locked = true;
                }
                else if (kind == "ComposeLayerGroup")
                {
                    string groupName = r.ReadString();
                    GameObject go = new GameObject(groupName);
                    go.transform.parent = transform;
                    int groupChildCount = r.ReadInt32();
                    for (int j = groupChildCount - 1; j >= 0; j--)
                    {
                        ImportGroup(go.transform, r);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ImportGroup(Transform trans, BinaryReader r)
        {
            string kind = r.ReadString();
            if (kind == "ComposeLayer")
            {
                ComposeLayer layer = Instantiate(layerPrefab, trans).GetComponent<ComposeLayer>();
                layer.composer = this;
                layer.brushColor = Color.white;
                layer.Import(r);
                layer.locked = true;
            }
            else if (kind == "ComposeLayerGroup")
            {
                string groupName = r.ReadString();
                GameObject go = new GameObject(groupName);
                go.transform.parent = trans;
                int childCount = r.ReadInt32();
                for (int i = childCount - 1; i >= 0; i--)
                {
                    ImportGroup(go.transform, r);
                }
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Export(BinaryWriter w)
        {
            w.Write(transform.childCount);
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                if (child.TryGetComponent(out ComposeLayer cl))
                {
                    w.Write("ComposeLayer");
                    cl.Export(w);
                }
                else
                {
                    w.Write("ComposeLayerGroup");
                    w.Write(child.name);
                    ExportGroup(child, w);
                }

            }
            w.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportGroup(Transform trans, BinaryWriter w)
        {
            w.Write(trans.childCount);
            for (int i = 0; i < trans.childCount; i++)
            {
                Transform child = trans.GetChild(i);
                if (child.TryGetComponent(out ComposeLayer cl))
                {
                    w.Write("ComposeLayer");
                    cl.Export(w);
                }
                else
                {
                    w.Write("ComposeLayerGroup");
                    w.Write(child.name);
                    ExportGroup(child, w);
                }

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadDocument()
        {
            if (!File.Exists(docPath) || new FileInfo(docPath).Length == 0L)
            {
                return;
            }
            FileStream fileStream = new FileStream(docPath, FileMode.Open);
            using BinaryReader r = new BinaryReader(new GZipStream(fileStream, CompressionMode.Decompress));
            Import(r);
            r.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveDocument()
        {
            string fullPath = Path.GetFullPath(docPath);
            string directoryName = Path.GetDirectoryName(fullPath);
            if (directoryName != null)
            {
                Directory.CreateDirectory(directoryName);
            }
            if (!File.Exists(docPath) || new FileInfo(docPath).Length == 0L)
            {
                File.Create(docPath).Close();
            }
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(memoryStream);
            Export(w);
            FileStream fileStream = new FileStream(docPath, FileMode.Create);
            GZipStream gzip = new GZipStream(fileStream, CompressionMode.Compress);
            byte[] data = memoryStream.ToArray();
            gzip.Write(data, 0, data.Length);
            gzip.Close();
            fileStream.Close();
            memoryStream.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Generate()
        {
            if (genDir == null || genDir == "")
            {
                genDir = "Generated/";
            }
            if (genDir != "" && !genDir.EndsWith("/"))
            {
                genDir += "/";
            }
            Directory.CreateDirectory(genDir);
            ComposeLayer[] layers = GetComponentsInChildren<ComposeLayer>();
            foreach (ComposeLayer layer in layers)
            {
                GameObject copy = Instantiate(layer.gameObject, null);
                GameObject holder = new GameObject(copy.name);
                holder.transform.parent = base.transform;
                copy.transform.parent = holder.transform;
                copy.transform.localPosition = Vector3.zero;
                copy.transform.localRotation = Quaternion.identity;
                DestroyImmediate(copy.GetComponent<ComposeLayer>());
                Texture mainTex = copy.GetComponent<MeshRenderer>().material.mainTexture;
                string mainPath = genDir + holder.name + "_tex.png";
                File.WriteAllBytes(mainPath, ((Texture2D)mainTex).EncodeToPNG());
                Texture normalTex = copy.GetComponent<MeshRenderer>().material.GetTexture("_NormalMap");
                string normalPath = genDir + holder.name + "_nrm.png";
                File.WriteAllBytes(normalPath, ((Texture2D)normalTex).EncodeToPNG());
                Texture distortTex = copy.GetComponent<MeshRenderer>().material.GetTexture("_DistortMap");
                string distortPath = genDir + holder.name + "_dst.png";
                File.WriteAllBytes(distortPath, ((Texture2D)distortTex).EncodeToPNG());
                Material material = new Material(copy.GetComponent<MeshRenderer>().material);
                material.mainTexture = mainTex;
                material.SetTexture("_NormalMap", normalTex);
                material.SetTexture("_DistortMap", distortTex);
                copy.GetComponent<MeshRenderer>().material = material;
                Mesh layerMesh = copy.GetComponent<MeshFilter>().mesh;
                Object.DestroyImmediate(copy.GetComponent<MeshRenderer>());
                Object.DestroyImmediate(copy.GetComponent<MeshFilter>());
                Object.DestroyImmediate(copy.GetComponent<MeshCollider>());
                Object.DestroyImmediate(copy.GetComponent<MeshCollider>());
                MeshFilter meshFilter = copy.AddComponent<MeshFilter>();
                MeshRenderer meshRenderer = copy.AddComponent<MeshRenderer>();
                MeshCollider meshCollider = copy.AddComponent<MeshCollider>();
                MeshCollider secondCollider = copy.AddComponent<MeshCollider>();
                meshFilter.name = holder.name + "_msh";
                meshFilter.mesh = layerMesh;
                meshCollider.sharedMesh = layerMesh;
                secondCollider.sharedMesh = layerMesh;
                meshRenderer.name = holder.name + "_app";
                meshRenderer.material = material;
                meshCollider.enabled = false;
                secondCollider.enabled = false;
                string prefabName = holder.name + ".prefab";
#if UNITY_EDITOR
                Object prefab = PrefabUtility.SaveAsPrefabAsset(holder, genDir + prefabName);
                PrefabUtility.InstantiatePrefab(prefab);
#endif
                DestroyImmediate(holder, allowDestroyingAssets: true);
            }

        }

    }
}
