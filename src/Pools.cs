using System.IO;

public interface IPoolElement
{
    int ID { get; set; }

    void Reset();

    void Export(BinaryWriter w);

    void Import(BinaryReader r);
}

public class ObjectPool<T> where T : class, IPoolElement, new()
{
}

public class DataPool<T> where T : struct, IPoolElement
{
    public void Clear()
    {
        throw new System.NotImplementedException("J1");
    }

    public void Reset()
    {
        throw new System.NotImplementedException("J1");
    }

    public void Export(BinaryWriter w)
    {
        throw new System.NotImplementedException("J3");
    }

    public void Import(BinaryReader r)
    {
        throw new System.NotImplementedException("J3");
    }
}
