/*
 * A Unity component with empty Start and Update that only holds one integer setting.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
public class TestBlockFactoryLoadingStage : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}
	/// <summary>
	/// Public, so Unity serializes it and an inspector value overrides 80.
	/// </summary>
	public int maxFactoryLoadingStage = 80;
}
