/// <summary>
/// Empty proto types and enums; only ModelProto carries data, its PrefabDesc, which holds
/// monsterMaxHp.
/// </summary>
public class Proto
{
}

public class ProtoSet<T> where T : Proto
{
}

public class ItemProto : Proto
{
}

public class TechProto : Proto
{
}

public class VeinProto : Proto
{
}

public class ModelProto : Proto
{
	public PrefabDesc prefabDesc;
}

public class PrefabDesc
{
	public int monsterMaxHp;
}

public class VehiclePartPropertyBlock
{
}

public enum EVeinType
{
}

public enum EVehiclePart
{
}
