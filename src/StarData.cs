/// <summary>
/// Holds a star's type; EStarType declares MainSeqStar and BlackHole.
/// </summary>
public class StarData
{
	public EStarType type;
}

public enum EStarType
{
	MainSeqStar,
	BlackHole
}
