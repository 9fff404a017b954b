using System;
using System.IO;
using UnityEngine;
using UniverseBox;

/// <summary>
/// A GenRandomTexture with the inspector's path and size; gen is ticked after the first frame.
/// The PNG goes to Assets/&lt;path&gt;.png under the working directory, whose folder must exist.
/// </summary>
static class TextureScene
{
    public static void Run(Inputs inputs)
    {
        GameObject go = new GameObject("GenRandomTexture");
        GenRandomTexture gen = go.AddComponent<GenRandomTexture>();
        gen.path = inputs.Get("path", "");
        gen.size = inputs.Get("size", 0);
        Frames.Step();
        gen.gen = true;
        Frames.Step();
        string file = "Assets/" + gen.path + ".png";
        byte[] png = File.ReadAllBytes(file);
        int width = (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19];
        int height = (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23];
        Console.WriteLine($"wrote {Path.GetFullPath(file)}: {png.Length} bytes, PNG {width} x {height}");
    }
}
