/*
 * Exercises the UniverseBox layer and composer components through the Scene test base. Frames are
 * advanced with Frames.Step and the scene is torn down with Frames.Clear. Layers come from a
 * prefab held under an inactive parent, so only instantiated copies run their per-frame code. Each
 * test writes its document and generated images into its own temporary directory. Several tests
 * change a layer's inputs between frames and check which of its mesh, vertex arrays and textures
 * are rebuilt, kept or rebound.
 */
using System;
using System.IO;
using BigGustave;
using UnityEngine;
using UniverseBox;
using Xunit;

public class UniverseBoxTests : Scene
{
    /// <summary>
    /// A fresh directory name for each test instance keeps one test's document and PNG output apart
    /// from the others.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "compose-" + Guid.NewGuid().ToString("N"));

    public override void Dispose()
    {
        base.Dispose();
        // Restores the frame time after the scene is torn down, undoing the 100 seconds per frame
        // that the autosave test sets.
        Time.deltaTime = 1f / 60f;
    }

    /// <summary>
    /// A layer prefab as the engine holds an asset: under an inactive parent, so it runs nothing.
    /// </summary>
    static ComposeLayer Prefab(int size)
    {
        GameObject assets = new GameObject("Assets");
        assets.SetActive(false);
        GameObject go = new GameObject("Layer");
        go.transform.parent = assets.transform;
        go.AddComponent<MeshFilter>();
        go.AddComponent<MeshRenderer>();
        ComposeLayer layer = go.AddComponent<ComposeLayer>();
        layer.layerShader = Shader.Find("UniverseBox/Layer");
        layer.brushShader = Shader.Find("UniverseBox/Brush");
        layer.textureSize = size;
        layer.fov = 60f;
        layer.distance = 10f;
        layer.startColor = new Color(0.2f, 0.4f, 0.8f, 1f);
        layer.startLevel = 0.5f;
        return layer;
    }

    /// <summary>
    /// Builds a composer whose document and generated-image paths point into this test's directory
    /// and which uses the given prefab for new layers.
    /// </summary>
    UniverseComposer Composer(ComposeLayer prefab) => Add<UniverseComposer>(c =>
    {
        c.docPath = Path.Combine(dir, "doc.bin");
        c.genDir = Path.Combine(dir, "gen");
        c.layerPrefab = prefab;
    });

    static ComposeLayer BuiltLayer()
    {
        // Instantiating with no parent puts an active copy at the scene root, so the following
        // step runs its setup and leaves a 4-by-4 layer ready.
        ComposeLayer layer = UnityEngine.Object.Instantiate(Prefab(4), null);
        Frames.Step();
        return layer;
    }

    [Fact]
    public void LayerBuildsMeshAndTexturesThatOutlastTheFrame()
    {
        ComposeLayer layer = BuiltLayer();
        // The extra frame checks that the mesh and textures made at setup are still the ones bound
        // to the filter and material afterwards.
        Frames.Step();

        Mesh mesh = layer.GetComponent<MeshFilter>().mesh;
        Assert.Same(layer.mesh, mesh);
        Assert.Equal(ComposeLayer.kVertexCount, mesh.vertices.Length);
        Assert.Equal(ComposeLayer.kIndexCount, mesh.triangles.Length);
        Material material = layer.GetComponent<MeshRenderer>().material;
        Assert.Same(layer.maskTex, material.mainTexture);
        Assert.Same(layer.levelTex, material.GetTexture("_NormalMap"));
        Assert.Same(layer.distortTex, material.GetTexture("_DistortMap"));
        Assert.Equal(4, layer.maskTex.width);
        // Index 15 is the last pixel of the 4-by-4 level texture, which starts filled with
        // startColor.
        Assert.Equal(new Color(0.2f, 0.4f, 0.8f, 1f), layer.levelTex.GetPixels()[15]);
    }

    [Fact]
    public void ComposerAddsGeneratesSavesOnDestroyAndLoadsAgain()
    {
        UniverseComposer composer = Composer(Prefab(8));
        Frames.Step();
        // Setting the flag and stepping twice lets the composer add one layer from the prefab, and
        // lets that layer build its textures before they are painted.
        composer.addLayer = true;
        Frames.Step();
        Frames.Step();
        ComposeLayer painted = composer.GetComponentInChildren<ComposeLayer>();
        // Pixel 5 is changed in both the colour array and the texture, so the saved document and
        // the generated mask agree.
        painted.maskColors[5] = Color.white;
        painted.maskTex.SetPixels(painted.maskColors);
        composer.generate = true;
        Frames.Step();
        foreach (string suffix in new[] { "_tex", "_nrm", "_dst" })
        {
            // Generated images are named after the layer object with one suffix per texture, and
            // each must be 8 by 8, the prefab size.
            Png png = Png.Open(File.ReadAllBytes(Path.Combine(dir, "gen", "Layer(Clone)(Clone)" + suffix + ".png")));
            Assert.Equal(8, png.Width);
            Assert.Equal(8, png.Height);
        }
        Assert.Equal(1, composer.transform.childCount);

        // Clearing the scene destroys the composer, which saves its document; the next composer
        // loads that document.
        Frames.Clear();
        composer = Composer(Prefab(16));
        Frames.Step();
        ComposeLayer layer = Assert.Single(composer.GetComponentsInChildren<ComposeLayer>());
        Frames.Step();
        // The size 8 comes from the saved document, not from the new 16-pixel prefab, and the
        // loaded layer comes back locked with the painted pixel.
        Assert.Equal(8, layer.textureSize);
        Assert.Equal(8, layer.maskTex.width);
        Assert.True(layer.locked);
        Assert.Same(layer.maskTex, layer.GetComponent<MeshRenderer>().material.mainTexture);
        Assert.Equal((Color.white, Color.white), (layer.maskColors[5], layer.maskTex.GetPixels()[5]));
    }

    [Fact]
    public void LayerExportImportRoundTrip()
    {
        ComposeLayer layer = BuiltLayer();
        layer.tintColor = new Color(1.5f, 0.5f, 0f, 1f);
        layer.blendMode = (EBlendMode)2;
        layer.multiplier = 1.5f;
        layer.sortingOrder = 3;
        MemoryStream stream = new MemoryStream();
        layer.Export(new BinaryWriter(stream));

        ComposeLayer copy = new GameObject("copy").AddComponent<ComposeLayer>();
        copy.baseTexture = new Texture2D(1, 1, TextureFormat.RGB24, false);
        // These values are set before import to show that Import replaces the base texture with
        // null and clears resetTextures.
        copy.resetTextures = true;
        stream.Position = 0;
        copy.Import(new BinaryReader(stream));

        // Import must read exactly the bytes that Export wrote.
        Assert.Equal(stream.Length, stream.Position);
        Assert.Same(layer.layerShader, copy.layerShader);
        Assert.Null(copy.baseTexture);
        Assert.Equal((EBlendMode)2, copy.blendMode);
        Assert.Equal((1.5f, 60f, 10f, 3, 4, 0.5f, false), (copy.multiplier, copy.fov, copy.distance, copy.sortingOrder, copy.textureSize, copy.startLevel, copy.resetTextures));
        // Colours are compared as Color32 text, so only their 8-bit channel values must match, and
        // the red value above 1 reads back as 255.
        Assert.Equal(new Color32(255, 127, 0, 255).ToString(), ((Color32)copy.tintColor).ToString());
        foreach ((Texture2D a, Texture2D b) in new[] { (layer.maskTex, copy.maskTex), (layer.levelTex, copy.levelTex), (layer.distortTex, copy.distortTex) })
        {
            Assert.Equal((a.name, a.width, a.height, a.format, a.wrapMode, a.filterMode), (b.name, b.width, b.height, b.format, b.wrapMode, b.filterMode));
            Assert.Equal(Array.ConvertAll(a.GetPixels(), c => ((Color32)c).ToString()), Array.ConvertAll(b.GetPixels(), c => ((Color32)c).ToString()));
        }
    }

    [Fact]
    public void UpdateRebuildsTexturesOnSizeChangeAndOnlyVerticesOnFovOrDistance()
    {
        ComposeLayer layer = BuiltLayer();
        Texture2D mask = layer.maskTex;
        Vector3[] verts = layer.verts;
        Frames.Step();
        // When no input has changed, a frame keeps the same vertex array.
        Assert.Same(verts, layer.verts);

        layer.fov = 80f;
        Frames.Step();
        Assert.Same(mask, layer.maskTex);
        // A new field of view recomputes vertex positions but keeps the textures; vertex 40 is
        // checked as a sample.
        Assert.NotEqual(verts[40], layer.verts[40]);
        verts = layer.verts;
        layer.distance = 20f;
        Frames.Step();
        Assert.NotEqual(verts[40], layer.verts[40]);

        layer.textureSize = 8;
        // A new texture size rebuilds the textures at 8 pixels and rebinds them to the material,
        // while the filter and both colliders keep their meshes.
        Frames.Step();
        Assert.Equal((8, 8), (layer.appTextureSize, layer.maskTex.width));
        Assert.Same(layer.maskTex, layer.GetComponent<MeshRenderer>().material.mainTexture);
        Assert.Same(layer.mesh, layer.GetComponent<MeshFilter>().mesh);
        Assert.True(layer.mc != null && layer.mcx != null && layer.meshx != null);
        Assert.Equal((layer.mesh, layer.meshx), (layer.mc.sharedMesh, layer.mcx.sharedMesh));

        // Setting resetTextures forces new textures on the next frame, and the flag is cleared
        // once that is done.
        layer.resetTextures = true;
        mask = layer.maskTex;
        Frames.Step();
        Assert.NotSame(mask, layer.maskTex);
        Assert.False(layer.resetTextures);
    }

    [Fact]
    public void VerticesAreRowMajorAndTrianglesTileTheGrid()
    {
        ComposeLayer layer = BuiltLayer();
        layer.fov = 90f;
        layer.distance = 2f;
        // CalcVerts is called directly, so the grid for a 90-degree view at distance 2 can be read
        // without stepping a frame.
        layer.CalcVerts();

        Assert.Equal(Vector3.zero, layer.verts[0]);
        // Vertices are stored row by row with kSegment + 1 per row, so index kSegment ends the
        // first row and kSegment times (kSegment + 1) starts the last.
        Assert.True((new Vector3(2f, 2f, -4f) - layer.verts[ComposeLayer.kSegment]).magnitude < 1e-4f);
        Assert.True((new Vector3(-4f, 2f, -4f) - layer.verts[ComposeLayer.kSegment * (ComposeLayer.kSegment + 1)]).magnitude < 1e-4f);
        Assert.Equal(new Vector2(1f, 0f), layer.uvs[ComposeLayer.kSegment]);

        // Read on the UV grid, every triangle turns the same way and together they cover it once.
        float total = 0f;
        for (int i = 0; i < ComposeLayer.kIndexCount; i += 3)
        {
            Vector2 a = layer.uvs[layer.indices[i]], b = layer.uvs[layer.indices[i + 1]], c = layer.uvs[layer.indices[i + 2]];
            // This is the signed area of the triangle in UV space from the 2D cross product; a
            // positive value means counter-clockwise order.
            float area = ((b.x - a.x) * (c.y - a.y) - (c.x - a.x) * (b.y - a.y)) / 2f;
            Assert.True(area > 0f);
            total += area;
        }
        // The UV grid spans a unit square, so the areas must add up to 1 to three decimal places.
        Assert.Equal(1f, total, 3);
        // meshx holds twice as many triangle indices as the layer's own index array.
        Assert.Equal(layer.indices.Length * 2, layer.meshx.triangles.Length);
    }

    [Fact]
    public void DocumentKeepsNestedGroupsAndAutosavesEvery180Seconds()
    {
        UniverseComposer composer = Composer(Prefab(4));
        Frames.Step();
        // Builds one layer at the root, one in Group and one in Group's child Sub, giving the last
        // a distinctive field of view so it can be found after reload.
        composer.AddLayer(composer.transform);
        Transform group = new GameObject("Group").transform;
        group.parent = composer.transform;
        composer.AddLayer(group);
        Transform sub = new GameObject("Sub").transform;
        sub.parent = group;
        composer.AddLayer(sub).fov = 33f;
        // At 100 seconds per frame, the first step reaches 100 s, under the 180 s autosave
        // interval, and the second reaches 200 s, which triggers a save.
        Time.deltaTime = 100f;
        Frames.Step();
        Assert.False(File.Exists(composer.docPath));
        Frames.Step();
        Assert.True(new FileInfo(composer.docPath).Length > 0);

        // Pointing the old composer at another file before clearing stops its save on destroy from
        // overwriting the autosaved document that the next composer reads.
        composer.docPath = Path.Combine(dir, "other.bin");
        Frames.Clear();
        // The frame time is reset before the new composer runs, so it does not autosave while it
        // is being checked.
        Time.deltaTime = 1f / 60f;
        composer = Composer(Prefab(4));
        Frames.Step();
        Transform root = composer.transform;
        // The reloaded tree holds the root layer first, then Group with its own layer and Sub, and
        // Sub's layer keeps fov 33.
        Assert.Equal(2, root.childCount);
        Assert.True(root.GetChild(0).TryGetComponent(out ComposeLayer _));
        Transform g = root.GetChild(1);
        Assert.Equal(("Group", 2), (g.name, g.childCount));
        Assert.True(g.GetChild(0).TryGetComponent(out ComposeLayer _));
        Assert.Equal("Sub", g.GetChild(1).name);
        Assert.Equal(33f, g.GetChild(1).GetComponentsInChildren<ComposeLayer>()[0].fov);
    }
}
