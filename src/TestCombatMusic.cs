/*
 * A Unity component with Update and OnGUI hooks that holds an AudioSource, a BGM_CombatController
 * and two bool flags.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestCombatMusic : MonoBehaviour
{
	public AudioSource normal;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnGUI()
	{
	}
	public BGM_CombatController controller;
	public bool combatMusicEnabled;
	public bool inGame;
}
