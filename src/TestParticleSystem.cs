/*
 * Unity component that keeps a ParticleSystem reference and a float time value.
 */
using UnityEngine;

public class TestParticleSystem : MonoBehaviour
{
	public ParticleSystem psys;

	public float time;
}
