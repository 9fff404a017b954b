/*
 * Holds a panel's references: two switches, a state text, the game data and a private planet.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGreenPrebuildWarningPanel : ManualBehaviour
{
	[SerializeField]
	public UISwitch currentPlanetSwitch;

	[SerializeField]
	public UISwitch allPlanetSwitch;

	[SerializeField]
	public Text currentPlanetStateText;

	public GameData gameData;

	private PlanetData _planet;
}
