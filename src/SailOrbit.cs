/*
 * Value type for one sail orbit. Because it is a struct, array elements must be edited in place.
 */
using UnityEngine;

public struct SailOrbit
{
	public int id;

	public float radius;

	public Quaternion rotation;

	public Vector3 up;

	public int count;

	public bool enabled;
}
