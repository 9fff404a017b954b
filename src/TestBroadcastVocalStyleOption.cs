/*
 * A Unity component whose Start and Update do nothing; it only stores inspector-editable fields:
 * an integer array and two boolean flags.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using Random = UnityEngine.Random;

public class TestBroadcastVocalStyleOption : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}
	public int[] bvStyles;
	public bool apply;
	public bool read;
}
