public class CargoTraffic
{
	public BeltComponent[] beltPool;
}

public struct BeltComponent
{
	public int id;

	public int entityId;

	public int nextBeltId;
}
