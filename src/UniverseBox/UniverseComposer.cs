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
            ComposeLayer component = Instantiate(layerPrefab, trans).GetComponent<ComposeLayer>();

            component.composer = this;
            component.brushColor = Color.white;
            return component;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Import(BinaryReader r)
        {
            int num = r.ReadInt32();
            for (int i = num - 1; i >= 0; i--)
            {
                string text = r.ReadString();
                if (text == "ComposeLayer")
                {
                    ComposeLayer cl = AddLayer(transform);
                    cl.Import(r);
                    cl.locked = true;
                }
                else if (text == "ComposeLayerGroup")
                {
                    string key = r.ReadString(); // groupName
                    GameObject go = new GameObject(key);
                    go.transform.parent = transform;
                    int lch = r.ReadInt32();
                    for (int j = lch - 1; j >= 0; j--)
                    {
                        ImportGroup(go.transform, r);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ImportGroup(Transform trans, BinaryReader r)
        {
            string text = r.ReadString();
            if (text == "ComposeLayer")
            {
                ComposeLayer component = Instantiate(layerPrefab, trans).GetComponent<ComposeLayer>();
                component.composer = this;
                component.brushColor = Color.white;
                component.Import(r);
                component.locked = true;
            }
            else if (text == "ComposeLayerGroup")
            {
                string key = r.ReadString(); // groupName
                GameObject go = new GameObject(key);
                go.transform.parent = trans;
                int lch = r.ReadInt32();
                for (int i = lch - 1; i >= 0; i--)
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
            FileStream baseStream = new FileStream(docPath, FileMode.Open);
            using BinaryReader r = new BinaryReader(new GZipStream(baseStream, CompressionMode.Decompress));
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
            FileStream baseStream2 = new FileStream(docPath, FileMode.Create);
            GZipStream s = new GZipStream(baseStream2, CompressionMode.Compress);
            byte[] data = memoryStream.ToArray();
            s.Write(data, 0, data.Length);
            s.Close();
            baseStream2.Close();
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
            ComposeLayer[] componentsInChildren = GetComponentsInChildren<ComposeLayer>();
            foreach (ComposeLayer composeLayer in componentsInChildren)
            {
                GameObject gameObject = Instantiate(composeLayer.gameObject, null);
                GameObject gameObject2 = new GameObject(gameObject.name);
                gameObject2.transform.parent = base.transform;
                gameObject.transform.parent = gameObject2.transform;
                gameObject.transform.localPosition = Vector3.zero;
                gameObject.transform.localRotation = Quaternion.identity;
                DestroyImmediate(gameObject.GetComponent<ComposeLayer>());
                Texture tex = gameObject.GetComponent<MeshRenderer>().material.mainTexture;
                string f = genDir + gameObject2.name + "_tex.png";
                File.WriteAllBytes(f, ((Texture2D)tex).EncodeToPNG());
                Texture tex2 = gameObject.GetComponent<MeshRenderer>().material.GetTexture("_NormalMap");
                string f2 = genDir + gameObject2.name + "_nrm.png";
                File.WriteAllBytes(f2, ((Texture2D)tex2).EncodeToPNG());
                Texture tex3 = gameObject.GetComponent<MeshRenderer>().material.GetTexture("_DistortMap");
                string f3 = genDir + gameObject2.name + "_dst.png";
                File.WriteAllBytes(f3, ((Texture2D)tex3).EncodeToPNG());
                Material material = new Material(gameObject.GetComponent<MeshRenderer>().material);
                material.mainTexture = tex;
                material.SetTexture("_NormalMap", tex2);
                material.SetTexture("_DistortMap", tex3);
                gameObject.GetComponent<MeshRenderer>().material = material;
                Mesh meshx = gameObject.GetComponent<MeshFilter>().mesh;
                Object.DestroyImmediate(gameObject.GetComponent<MeshRenderer>());
                Object.DestroyImmediate(gameObject.GetComponent<MeshFilter>());
                Object.DestroyImmediate(gameObject.GetComponent<MeshCollider>());
                Object.DestroyImmediate(gameObject.GetComponent<MeshCollider>());
                MeshFilter meshFilter = gameObject.AddComponent<MeshFilter>();
                MeshRenderer component = gameObject.AddComponent<MeshRenderer>();
                MeshCollider meshCollider = gameObject.AddComponent<MeshCollider>();
                MeshCollider meshCollider2 = gameObject.AddComponent<MeshCollider>();
                meshFilter.name = gameObject2.name + "_msh";
                meshFilter.mesh = meshx;
                meshCollider.sharedMesh = meshx;
                meshCollider2.sharedMesh = meshx;
                component.name = gameObject2.name + "_app";
                component.material = material;
                meshCollider.enabled = false;
                meshCollider2.enabled = false;
                string path = gameObject2.name + ".prefab";
#if UNITY_EDITOR
                Object original = PrefabUtility.SaveAsPrefabAsset(gameObject2, genDir + path);
                PrefabUtility.InstantiatePrefab(original);
#endif
                DestroyImmediate(gameObject2, allowDestroyingAssets: true);
            }

        }

    }
}
