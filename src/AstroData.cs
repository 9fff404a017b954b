/// <summary>
/// Two position vectors for one astro body in a sector's astroPoses.
/// </summary>
public struct AstroData
{
	public VectorLF3 uPos;

	public VectorLF3 uPosNear;
}
