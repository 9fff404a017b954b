/// <summary>
/// Plain value structs for entity, prebuild, sign and hit-point records, with no behaviour;
/// EEntityDamageState declares a single member, None.
/// </summary>
public struct EntityData
{
	public int id;

	public int protoId;

	public int beltId;

	public int pcId;

	public int refId;

	public int stationId;
}

public struct PrebuildData
{
	public int protoId;

	public int refId;
}

public struct SignData
{
	public byte mark;

	public uint iconType;

	public uint iconId0;

	public byte buildMark;

	public byte buildMark2;

	public float count0;

	public float count1;

	public float count2;
}

public struct HPData
{
	public int id;

	public EEntityDamageState damageState;

	public int hp;

	public int hpMax;
}

public enum EEntityDamageState
{
	None
}
