/*
 * Runs GenRandomTexture in a fresh temporary working directory that holds Assets/Images, and
 * checks the PNG it writes. Nothing is written until gen is set; then the image is opaque, of the
 * requested size, with no channel below 50. Start fills in a default path and size.
 */
using System;
using System.IO;
using BigGustave;
using UnityEngine;
using UniverseBox;
using Xunit;

public class GenRandomTextureTests : Scene
{
    readonly string oldDir = Environment.CurrentDirectory;

    public GenRandomTextureTests()
    {
        // Each test instance gets its own folder, so one test never reads another's PNG. Dispose
        // restores the old current directory.
        string dir = Path.Combine(Path.GetTempPath(), "gen-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "Assets", "Images"));
        Environment.CurrentDirectory = dir;
    }

    public override void Dispose()
    {
        Environment.CurrentDirectory = oldDir;
        base.Dispose();
    }

    [Fact]
    public void TickingGenWritesOpaqueRandomPng()
    {
        GenRandomTexture gen = Add<GenRandomTexture>(g => { g.path = "Images/noise"; g.size = 8; });
        Frames.Step();
        // path is relative to Assets and gets .png appended.
        Assert.False(File.Exists("Assets/Images/noise.png"));
        gen.gen = true;
        Frames.Step();
        // One tick with gen set writes the file and resets the flag.
        Assert.False(gen.gen);

        Png png = Png.Open(File.ReadAllBytes("Assets/Images/noise.png"));
        Assert.Equal(8, png.Width);
        Assert.Equal(8, png.Height);
        for (int y = 0; y < 8; y++)
        {
            for (int x = 0; x < 8; x++)
            {
                Pixel p = png.GetPixel(x, y);
                Assert.InRange(p.R, 50, 255);
                Assert.InRange(p.G, 50, 255);
                Assert.InRange(p.B, 50, 255);
                Assert.Equal(255, p.A);
            }
        }
    }

    [Fact]
    public void StartFillsInPathAndSize()
    {
        GenRandomTexture gen = Add<GenRandomTexture>();
        Frames.Step();
        Assert.Equal("Images/root_dot", gen.path);
        Assert.Equal(256, gen.size);
        gen.Generate();
        Assert.Equal(256, Png.Open(File.ReadAllBytes("Assets/Images/root_dot.png")).Width);
    }
}
