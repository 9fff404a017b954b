/*
 * A Unity component with OnEnable, OnDisable and factory frame begin and end hooks. It holds an
 * item id, GameData and GameLogic references, a cached tick, and separate begin and end frame
 * counters.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestCurrentFrameProduction : MonoBehaviour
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
	public void OnFactoryFrameBegin()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnFactoryFrameEnd()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetItemProductedInProductRegister()
	{
		return 0;
	}
	public int itemId;
	public GameData gameData;
	public GameLogic gameLogic;
	public long tickCache;
	public int beginFrameCount;
	public int endFrameCount;
}
