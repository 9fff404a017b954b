/*
 * Unity component storing planet colour settings. It holds three ambient colours, three water
 * ambient colours, three biomo colours and four theme custom colours, plus a float weight and a
 * debug flag.
 */
using UnityEngine;

public class PlanetEnvironment : MonoBehaviour
{
	public Color ambientColor0;

	public Color ambientColor1;

	public Color ambientColor2;

	public Color waterAmbientColor0;

	public Color waterAmbientColor1;

	public Color waterAmbientColor2;

	public Color biomoColor0;

	public Color biomoColor1;

	public Color biomoColor2;

	public Color themeCustomColor0;

	public Color themeCustomColor1;

	public Color themeCustomColor2;

	public Color themeCustomColor3;

	public float useAmbientColor;

	public bool debugMode;

	/// <summary>
	/// Second set of the three water ambient colours, kept apart from the live values above.
	/// </summary>
	public Color waterAmbientColor0def;

	public Color waterAmbientColor1def;

	public Color waterAmbientColor2def;

	public bool initColors;
}
