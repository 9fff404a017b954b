/*
 * Unity component for the sail visual effect, holding player and game references, two dust
 * particle systems with their renderers and materials, a colour and a frame counter.
 */
using UnityEngine;

public class VFSailEffect : MonoBehaviour
{
	public Player player;

	public GameData gameData;

	public PlayerMove_Sail actionSail;

	/// <summary>
	/// HideInInspector keeps this public field out of the Unity inspector, so it is never assigned
	/// there.
	/// </summary>
	[HideInInspector]
	public UniverseSimulator univsim;

	[SerializeField]
	public ParticleSystem dust0;

	[SerializeField]
	public ParticleSystem dust1;

	[SerializeField]
	public ParticleSystemRenderer renderer0;

	[SerializeField]
	public ParticleSystemRenderer renderer1;

	public Material mat0;

	public Material mat1;

	public Color color;

	public int frame;
}
