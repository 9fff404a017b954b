/*
 * Unity component for the warp effect. It holds scene references to the player, sail movement,
 * galaxy and universe simulator, tunnel and distort mesh renderers, and astro and nebula particle
 * systems with their renderers. Two animation curves hold intensity values, and inspector settings
 * cover red and blue colour shift and background star focus. Each of the four materials has a
 * matching float multiplier. The remaining floats, colours and flag hold working colour shift
 * values next to those settings.
 */
using UnityEngine;

public class VFWarpEffect : MonoBehaviour
{
	public Player player;

	public PlayerMove_Sail actionSail;

	public GameData gameData;

	public GalaxyData galaxy;

	/// <summary>
	/// HideInInspector hides this public field from the inspector, so the inspector never sets it.
	/// </summary>
	[HideInInspector]
	public UniverseSimulator univsim;

	[SerializeField]
	public GameObject group;

	[SerializeField]
	public Transform distortTrans;

	[SerializeField]
	public Transform nebulasTrans;

	[SerializeField]
	public MeshRenderer tunnelRenderer;

	[SerializeField]
	public MeshRenderer distortRenderer;

	[SerializeField]
	public ParticleSystem astrosParticles;

	[SerializeField]
	public ParticleSystem nebulasParticles;

	[SerializeField]
	public ParticleSystemRenderer astrosRenderer;

	[SerializeField]
	public ParticleSystemRenderer nebulasRenderer;

	[SerializeField]
	public AnimationCurve intensByState;

	[SerializeField]
	public AnimationCurve intensByState_astro;

	/// <summary>
	/// Header only draws a label above the next field in the inspector and changes nothing at
	/// runtime.
	/// </summary>
	[Header("Color Shift Trigger")]
	public bool enableWarpRedBlueShift;

	/// <summary>
	/// Range turns the field into a slider limited to 0 through 0.99 in the inspector, but it does
	/// not clamp values assigned from code.
	/// </summary>
	[Header("Color Shift Setting")]
	[SerializeField]
	[Range(0f, 0.99f)]
	public float colorShiftStartWarpState;

	[SerializeField]
	public Color maximumRedShiftColor;

	[SerializeField]
	public Color maximumBlueShiftColor;

	[SerializeField]
	[Range(0f, 1f)]
	public float maximumRedShiftBrightness;

	/// <summary>
	/// Blue shift sliders span 1 to 2 and red shift sliders span 0 to 1, so the two inspector
	/// ranges meet only at 1.
	/// </summary>
	[SerializeField]
	[Range(1f, 2f)]
	public float maximumBlueShiftBrightness;

	[SerializeField]
	[Range(0f, 1f)]
	public float redShiftFlareBrightnessMultiplier;

	[SerializeField]
	[Range(1f, 2f)]
	public float blueShiftFlareBrightnessMultiplier;

	[SerializeField]
	public float colorShiftSmoothTime;

	[Header("BG Star Focus Setting")]
	[SerializeField]
	[Range(1f, 3f)]
	public float starFocusIntensityMultiplier;

	[SerializeField]
	[Range(1f, 5f)]
	public float warpStarSizeMultiplier;

	[SerializeField]
	[Range(0.1f, 3f)]
	public float warpStarDensityMultiplier;

	[SerializeField]
	[Range(0f, 5f)]
	public float warpStarMinimumPixelDiameter;

	[SerializeField]
	[Range(0.1f, 2f)]
	public float starFocusRadius;

	[SerializeField]
	[Range(1f, 89f)]
	public float starFocusViewAngle;

	/// <summary>
	/// Being const, 0.7f is compiled into every reader and cannot be changed per instance or in the
	/// inspector.
	/// </summary>
	public const float kFullColorShiftViewAlignment = 0.7f;

	public Material tunnelMat;

	public Material distortMat;

	public Material astrosMat;

	public Material nebulasMat;

	public float tunnelMul;

	public float distortMul;

	public float astrosMul;

	public float nebulasMul;

	public float currentColorShift;

	public float colorShiftSmoothVelocity;

	public float currentColorShiftStrength;

	public float spatialColorShiftSmoothVelocity;

	public Color appliedMaximumRedShiftColor;

	public Color appliedMaximumBlueShiftColor;

	public bool hasAppliedColorShiftSettings;

	public Vector4[] warpRotations;
}
