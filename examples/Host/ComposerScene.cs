/*
 * Drives a UniverseComposer through one editing session. It builds the layer prefab under an
 * inactive parent, and the first frame loads the document. Layers are then added, either by
 * ticking addLayer or by calling AddLayer under a Group transform. Generate is ticked if asked
 * for, and the sizes of the PNGs written are read back. Clearing the frames at the end unloads the
 * scene. Between stages the composer's children are printed recursively, with layers told apart
 * from groups by whether they have a ComposeLayer.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UniverseBox;

/// <summary>
/// A UniverseComposer whose layer prefab is a ComposeLayer with a MeshFilter and a
/// MeshRenderer, kept under an inactive parent as a prefab asset stays out of the scene. Start
/// loads the document; addLayer is ticked once a frame for each layer to add, and the editor's
/// part puts the group's layers under a "Group" object; generate is ticked once; unloading the
/// scene saves the document.
/// </summary>
static class ComposerScene
{
    public static void Run(Inputs inputs)
    {
        // Parenting under the inactive Assets object keeps the prefab itself inactive in the
        // hierarchy.
        GameObject assets = new GameObject("Assets");
        assets.SetActive(false);
        GameObject prefab = new GameObject("Layer");
        prefab.transform.parent = assets.transform;
        prefab.AddComponent<MeshFilter>();
        prefab.AddComponent<MeshRenderer>();
        ComposeLayer layer = prefab.AddComponent<ComposeLayer>();
        layer.layerShader = Shader.Find("UniverseBox/Layer");
        layer.brushShader = Shader.Find("UniverseBox/Brush");
        layer.multiplier = 1f;
        layer.tintColor = Color.white;
        layer.fov = 60f;
        layer.distance = 10f;
        layer.textureSize = inputs.Get("size", 64);
        layer.startColor = new Color(0.2f, 0.4f, 0.8f, 1f);
        layer.startLevel = 0.5f;

        GameObject go = new GameObject("UniverseComposer");
        go.SetActive(false);
        UniverseComposer composer = go.AddComponent<UniverseComposer>();
        composer.docPath = inputs.Get("doc", "");
        composer.genDir = inputs.Get("genDir", "");
        composer.layerPrefab = layer;
        go.SetActive(true);

        Frames.Step();
        Console.WriteLine($"document {Path.GetFullPath(composer.docPath)}: loaded");
        Print(go.transform, "  ");

        int added = 0;
        for (int i = inputs.Get("add", 0); i > 0; i--)
        {
            composer.addLayer = true;
            Frames.Step();
            // Renames the composer's last child, taken to be the layer just added, so ticked
            // layers are numbered layer1, layer2 and so on.
            go.transform.GetChild(go.transform.childCount - 1).name = "layer" + ++added;
        }
        int group = inputs.Get("group", 0);
        if (group > 0)
        {
            Transform g = new GameObject("Group").transform;
            g.parent = go.transform;
            for (int i = 0; i < group; i++)
            {
                // Numbering continues after the ticked layers: with add=2 and group=2, the group
                // holds layer3 and layer4.
                composer.AddLayer(g).name = "layer" + ++added;
            }
        }
        Frames.Step();
        Console.WriteLine($"added {added} layers; built:");
        Print(go.transform, "  ");

        if (inputs.Get("generate", 0) != 0)
        {
            composer.generate = true;
            Frames.Step();
            foreach (string file in Directory.GetFiles(composer.genDir, "*.png").OrderBy(f => f))
            {
                byte[] png = File.ReadAllBytes(file);
                // Width and height are the big-endian fields of the IHDR chunk, at bytes 16 to 23
                // of a PNG file.
                int width = (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19];
                int height = (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23];
                Console.WriteLine($"generated {Path.GetFullPath(file)}: PNG {width} x {height}");
            }
        }

        // Clearing the frames unloads the scene; the document's size is only measured after that.
        Frames.Clear();
        Console.WriteLine($"scene unloaded: document saved, {new FileInfo(composer.docPath).Length} bytes");
    }

    /// <summary>
    /// Recurses into any child without a ComposeLayer, indenting two more spaces per level.
    /// </summary>
    static void Print(Transform parent, string indent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.TryGetComponent(out ComposeLayer cl))
            {
                Console.WriteLine($"{indent}layer {child.name}: fov {cl.fov}, distance {cl.distance}, textureSize {cl.textureSize}, startColor {cl.startColor}, startLevel {cl.startLevel}, "
                    + $"mask {Describe(cl.maskTex)}, level {Describe(cl.levelTex)}, distort {Describe(cl.distortTex)}, mesh {(cl.mesh == null ? "none" : cl.mesh.vertices.Length + " vertices")}");
            }
            else
            {
                Console.WriteLine($"{indent}group {child.name}:");
                Print(child, indent + "  ");
            }
        }
    }

    /// <summary>
    /// Shows a texture's size and its first pixel as Color32, or "none" when the texture is null.
    /// </summary>
    static string Describe(Texture2D tex) => tex == null ? "none" : $"{tex.width} x {tex.height} {(Color32)tex.GetPixels()[0]}";
}
