/*
 * A Unity component with OnEnable, OnDisable and Update hooks that holds two DeepProfilerSample
 * arrays, a getSamples switch and four sample cursors.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestDeepProfiler : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnEnable()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDisable()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}
	public DeepProfilerSample[] samples;
	public DeepProfilerSample[] samples0;
	public bool getSamples;
	public int sampleCursor;
	public int sampleCursor0;
	public int sampleCursor1;
	public int sampleCursor2;
}
