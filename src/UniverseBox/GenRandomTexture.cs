/*
 * Writes a square PNG of random opaque colours when the gen flag is ticked. Start sets the
 * defaults when they are unset: path Images/root_dot and size 256. Update runs Generate once per
 * tick of gen and clears the flag.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace UniverseBox
{
    public class GenRandomTexture : MonoBehaviour
    {
        public string path;

        public int size;

        public bool gen;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start()
        {
            if (path == null || path == "")
            {
                path = "Images/root_dot";
            }
            if (size <= 0)
            {
                size = 256;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update()
        {
            if (gen)
            {
                gen = false;
                Generate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Generate()
        {
            Texture2D texture = new Texture2D(size, size, TextureFormat.ARGB32, mipChain: false);
            Color[] colors = new Color[size * size];
            for (int i = 0; i < colors.Length; i++)
            {
                // Each channel is 0.2 + 0.8 × Random.value, so it lies in 0.2..1.0 and no pixel is
                // near black. Alpha is always 1.
                colors[i] = new Color(Random.value * 0.8f + 0.2f, Random.value * 0.8f + 0.2f, Random.value * 0.8f + 0.2f, 1f);
            }
            texture.SetPixels(colors);
            texture.Apply(updateMipmaps: false);
            // The target is relative to the working directory, for example
            // Assets/Images/root_dot.png. Its folder must already exist for WriteAllBytes to
            // succeed.
            File.WriteAllBytes("Assets/" + path + ".png", texture.EncodeToPNG());
            Destroy(texture);
        }
    }
}
