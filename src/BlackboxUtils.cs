using System.IO;
using UnityEngine;

public static class BlackboxUtils
{
    public static uint[] tmpBitmapForException;

    public static bool ArrayContains(int[] array, int value)
    {
        return System.Array.IndexOf(array, value) >= 0;
    }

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

    public static T[] RemoveAt<T>(this T[] array, int index)
    {
        T[] result = new T[array.Length - 1];
        System.Array.Copy(array, result, index);
        System.Array.Copy(array, index + 1, result, index, array.Length - index - 1);
        return result;
    }

    public static void ExportAsset(Texture2D texture, BinaryWriter w)
    {
        throw new System.NotImplementedException("J6");
    }

    public static void ImportAsset(ref Texture2D texture, BinaryReader r)
    {
        throw new System.NotImplementedException("J6");
    }
}
