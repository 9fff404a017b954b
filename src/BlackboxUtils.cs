/*
 * Small shared helpers: integer GCD and LCM for combining rates and cycles, array append and
 * remove that return new arrays, and a binary round trip for a Unity texture's settings and
 * pixels.
 */
using System.IO;
using UnityEngine;

public static class BlackboxUtils
{
    public static uint[] tmpBitmapForException;

    public static bool ArrayContains(int[] array, int value)
    {
        return System.Array.IndexOf(array, value) >= 0;
    }

    /// <summary>
    /// Euclid's algorithm: GCD(12, 18) steps 12,18 to 18,12 to 12,6 to 6,0 and returns 6. GCD(0, 0)
    /// is 0.
    /// </summary>
    public static int GCD(int a, int b)
    {
        while (b != 0)
        {
            int t = a % b;
            a = b;
            b = t;
        }
        return System.Math.Abs(a);
    }

    /// <summary>
    /// Divides before multiplying, in long: LCM(4, 6) is 4 / 2 * 6 = 12. Either argument 0 gives 0.
    /// </summary>
    public static long LCM(int a, int b)
    {
        if (a == 0 || b == 0)
        {
            return 0;
        }
        return System.Math.Abs((long)a / GCD(a, b) * b);
    }

    public static T[] Concat<T>(this T[] array, T[] tail)
    {
        T[] result = new T[array.Length + tail.Length];
        System.Array.Copy(array, result, array.Length);
        System.Array.Copy(tail, 0, result, array.Length, tail.Length);
        return result;
    }

    /// <summary>
    /// index must lie in 0 to Length-1; an empty array makes the new length negative and the
    /// allocation throws.
    /// </summary>
    public static T[] RemoveAt<T>(this T[] array, int index)
    {
        T[] result = new T[array.Length - 1];
        System.Array.Copy(array, result, index);
        System.Array.Copy(array, index + 1, result, index, array.Length - index - 1);
        return result;
    }

    /// <summary>
    /// Writes a presence flag, then name, size, format, wrap and filter modes, then 4 bytes per
    /// pixel in GetPixels order.
    /// </summary>
    public static void ExportAsset(Texture2D texture, BinaryWriter w)
    {
        w.Write(texture != null);
        if (texture == null)
        {
            return;
        }
        w.Write(texture.name);
        w.Write(texture.width);
        w.Write(texture.height);
        w.Write((int)texture.format);
        w.Write((int)texture.wrapMode);
        w.Write((int)texture.filterMode);
        foreach (Color32 c in texture.GetPixels())
        {
            w.Write(c.r);
            w.Write(c.g);
            w.Write(c.b);
            w.Write(c.a);
        }
    }

    public static void ImportAsset(ref Texture2D texture, BinaryReader r)
    {
        if (!r.ReadBoolean())
        {
            texture = null;
            return;
        }
        string name = r.ReadString();
        int width = r.ReadInt32();
        int height = r.ReadInt32();
        // The format is read as a constructor argument before the initializer reads the wrap and
        // filter modes, which matches the write order.
        texture = new Texture2D(width, height, (TextureFormat)r.ReadInt32(), false)
        {
            name = name,
            wrapMode = (TextureWrapMode)r.ReadInt32(),
            filterMode = (FilterMode)r.ReadInt32()
        };
        Color[] pixels = new Color[width * height];
        for (int i = 0; i < pixels.Length; i++)
        {
            pixels[i] = new Color32(r.ReadByte(), r.ReadByte(), r.ReadByte(), r.ReadByte());
        }
        texture.SetPixels(pixels);
        texture.Apply(false);
    }
}
