public class CargoTraffic
{
	public BeltComponent[] beltPool;

	public Cargo[] cargoPool;
}

/// <summary>
/// A belt piece. nextBeltId is the next piece of its run; the last piece feeds outputEntityId and
/// the first is fed by inputEntityId (0: none). cargoId is the cargo passing the piece this tick.
/// </summary>
public struct BeltComponent
{
	public int id;

	public int entityId;

	public int nextBeltId;

	public int outputEntityId;

	public int inputEntityId;

	public int cargoId;
}

public struct Cargo
{
	public int item;

	public byte stack;
}
