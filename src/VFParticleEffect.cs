/*
 * VFEffect subclass with its own ParticleSystem. A static dictionary holds lists of instances by
 * int key.
 */
using System.Collections.Generic;
using UnityEngine;

public class VFParticleEffect : VFEffect
{
	public static Dictionary<int, List<VFParticleEffect>> pool;

	public ParticleSystem psys;
}
