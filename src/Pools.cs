using System.IO;

public interface IPoolElement
{
    int ID { get; set; }

    void Reset();

    void Export(BinaryWriter w);

    void Import(BinaryReader r);
}

/// <summary>
/// Pooled objects by id. Ids start at 1, so id 0 means none; buffer[id] is the object with that id.
/// </summary>
public class ObjectPool<T> where T : class, IPoolElement, new()
{
    public T[] buffer = new T[8];

    public int cursor = 1;

    public T Add()
    {
        if (cursor >= buffer.Length)
        {
            System.Array.Resize(ref buffer, buffer.Length * 2);
        }
        T item = new T();
        item.ID = cursor;
        buffer[cursor++] = item;
        return item;
    }
}

/// <summary>
/// Pooled structs by id. Ids start at 1, so id 0 means none; buffer[1..cursor) are in use.
/// </summary>
public class DataPool<T> where T : struct, IPoolElement
{
    public T[] buffer = new T[8];

    public int cursor = 1;

    public int Add(T item)
    {
        if (cursor >= buffer.Length)
        {
            System.Array.Resize(ref buffer, buffer.Length * 2);
        }
        item.ID = cursor;
        buffer[cursor] = item;
        return cursor++;
    }

    public void Clear()
    {
        for (int i = 1; i < cursor; i++)
        {
            buffer[i].Reset();
        }
        cursor = 1;
    }

    public void Reset()
    {
        buffer = new T[8];
        cursor = 1;
    }

    public void Export(BinaryWriter w)
    {
        w.Write(cursor);
        for (int i = 1; i < cursor; i++)
        {
            buffer[i].Export(w);
        }
    }

    public void Import(BinaryReader r)
    {
        cursor = r.ReadInt32();
        buffer = new T[System.Math.Max(8, cursor)];
        for (int i = 1; i < cursor; i++)
        {
            buffer[i].Import(r);
        }
    }
}
