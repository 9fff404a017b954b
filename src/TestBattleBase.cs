/*
 * A Unity component whose only member is an OnGUI hook for immediate-mode drawing.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
public class TestBattleBase : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnGUI()
	{
	}
}
