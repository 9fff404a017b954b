/*
 * A static instance field and two static dictionaries map int ids and string names to
 * ParticleSystems, shared across all instances.
 */
using System.Collections.Generic;
using UnityEngine;

public class VFEffectEmitter : MonoBehaviour
{
	public static VFEffectEmitter instance;

	public static Dictionary<int, ParticleSystem> emittersById;

	public static Dictionary<string, ParticleSystem> emittersByName;
}
