/// <summary>
/// Order kinds: stop, move, mining, sail and loot.
/// </summary>
public enum EOrderType
{
	Stop,
	Move,
	MinerMine,
	Sail,
	Loot
}
