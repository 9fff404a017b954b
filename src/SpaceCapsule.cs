/*
 * Drives the capsule's landing animation and exposes the component as a static singleton. Awake
 * registers the component and caches the state of the Animation's default clip, which animTime
 * reads and writes as normalized time. LateUpdate advances that time every frame unless the game
 * is fullscreen-paused.
 */
using System;
using UnityEngine;
using UnityObject = UnityEngine.Object;

public class SpaceCapsule : MonoBehaviour
{
	[NonSerialized]
	public Player player;

	[NonSerialized]
	public PlanetData targetPlanet;

	[NonSerialized]
	public Vector3 targetPos;

	public ParticleSystem[] particlesSmall;

	public ParticleSystem[] particlesBig;

	public AnimationCurve speedOverCurveTime;

	public AnimationCurve lerpOverArriveTime;

	public AnimationCurve heightOverArriveLerp;

	public Animation anim;

	public AnimationState landanim;

	public Renderer[] capsuleRenderers;

	public Material capsuleMaterial;

	public Material inst_capsuleMaterial;

	private static SpaceCapsule s_instance;

	public float animTime
	{
		get
		{
			return landanim.normalizedTime;
		}
		set
		{
			landanim.normalizedTime = value;
		}
	}

	public static SpaceCapsule instance
	{
		get
		{
			return s_instance;
		}
		set
		{
			s_instance = value;
		}
	}

	public static void DestroyInstance()
	{
		if (s_instance != null)
		{
			UnityObject.Destroy(s_instance.gameObject);
			s_instance = null;
		}
	}

	public void Awake()
	{
		instance = this;
		landanim = anim[anim.clip.name];
	}

	public void OnDestroy()
	{
		// Clears the static reference only if it still points here, so an instance registered
		// later by another Awake stays in place.
		if (s_instance == this)
		{
			instance = null;
		}
	}

	public void LateUpdate()
	{
		if (!GameMain.isFullscreenPaused)
		{
			// The step scales with logisticCourierSpeed and the result is clamped to 0..1. For
			// example, a speed of 500,000,000 adds 0.82 per frame.
			animTime = Mathf.Clamp01(animTime + GameMain.history.logisticCourierSpeed / 1000000000f * 1.64f);
		}
	}
}
