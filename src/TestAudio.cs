/*
 * A Unity component with Awake, Start and LateUpdate hooks that keeps an AudioSource, an int frame
 * counter and a last position as public fields.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestAudio : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
	}
	public AudioSource au;
	public int frame;
	public Vector3 lastSpot;
}
