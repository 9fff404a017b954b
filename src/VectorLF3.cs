/*
 * Double vector with length, normalisation, addition, scaling and an implicit narrowing to
 * Vector3.
 */
using System;
using UnityEngine;

/// <summary>
/// A vector of doubles, for positions at universe scale.
/// </summary>
public struct VectorLF3
{
	public double x;

	public double y;

	public double z;

	public VectorLF3(double x, double y, double z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public double sqrMagnitude => x * x + y * y + z * z;

	public double magnitude => Math.Sqrt(sqrMagnitude);

	public VectorLF3 normalized
	{
		get
		{
			double m = magnitude;
			// Lengths at or below 1E-12 give the zero vector rather than dividing by a near-zero
			// magnitude.
			return m > 1E-12 ? this / m : default(VectorLF3);
		}
	}

	public static VectorLF3 operator +(VectorLF3 a, VectorLF3 b) => new VectorLF3(a.x + b.x, a.y + b.y, a.z + b.z);

	public static VectorLF3 operator *(VectorLF3 a, double d) => new VectorLF3(a.x * d, a.y * d, a.z * d);

	public static VectorLF3 operator /(VectorLF3 a, double d) => new VectorLF3(a.x / d, a.y / d, a.z / d);

	/// <summary>
	/// Implicit, so it applies wherever a Vector3 is expected; each component is cast to float,
	/// losing precision at large values.
	/// </summary>
	public static implicit operator Vector3(VectorLF3 v) => new Vector3((float)v.x, (float)v.y, (float)v.z);
}
