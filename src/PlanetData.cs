/// <summary>
/// Pairs a planet's astro id with its factory.
/// </summary>
public class PlanetData
{
	public int astroId;

	public PlanetFactory factory;
}
