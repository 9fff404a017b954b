/*
 * A Unity component that holds a HashSystem, a HashSystem.Cell array, per-bucket lists of cell
 * positions, and bucket selection and missing flags. It draws through OnGUI, a DrawPanel window
 * callback and OnDrawGizmos, with a panel rectangle and radius settings from the inspector.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
public class TestBucketMap : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreateBucketCells()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CheckBuckets()
	{
	}

	/// <summary>
	/// Returns the distance along one axis from position to the centre of cell index, which sits at
	/// (index + 0.5) * cellSize. For position 25, index 1 and cellSize 20, the centre is 30 and the
	/// result is 5.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public float GetAxisDistance(float position, int index, float cellSize)
	{
		return Mathf.Abs(position - (index + 0.5f) * cellSize);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnGUI()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DrawPanel(int windowId)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDrawGizmos()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public Color GetBucketColor(int bucketIndex)
	{
		return Color.yellow;
	}
	public bool showPanel;
	public bool showBucketCells;
	public bool showSearchSphere;
	public bool showCurrentCell;
	/// <summary>
	/// The Min attributes make the inspector clamp these values, so areaRadius cannot go below 0,
	/// and the slider maximum and the drawn-cell cap cannot go below 1.
	/// </summary>
	[Min(0f)]
	public float areaRadius = 1000f;
	[Min(1f)]
	public float sliderMaxRadius = 3000f;
	[Min(1f)]
	public int maxDrawnCells = 1000;
	public Rect panelRect = new Rect(5, 5, 330, 400);
	public HashSystem hashSystem;
	public HashSystem.Cell[] cachedBucketMap;
	public List<Vector3>[] bucketCells;
	public bool[] selectedBuckets;
	public bool[] missingBuckets;
	public Vector3 center;
	public Vector3 currentCellPosition;
	public float queriedRadius;
	public float surfaceRadius;
	public float bucketCellsRadius;
	public int cellIndex = -1;
	public int bucketCellsCellIndex = -1;
	public float bucketCellsSearchRadius = float.NaN;
	public bool ready;
	public Vector2 scrollPosition;
	public string checkResult;
}
