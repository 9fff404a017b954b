/// <summary>
/// Holds astro poses and the star and planet counts.
/// </summary>
public class SpaceSector
{
	public AstroData[] astroPoses;

	public int starCount;

	public int planetCount;
}
