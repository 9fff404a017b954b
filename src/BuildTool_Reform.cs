/*
 * Holds only data for a BuildTool subclass: brush settings, cursor and circle point buffers with
 * their counts, sand cost and gain figures, and line-drawing state, plus several public constants.
 */
using UnityEngine;

public class BuildTool_Reform : BuildTool
{
	public ItemProto handItem;

	public bool castGround;

	public Vector3 castGroundPos;

	public bool cursorValid;

	public Vector3 cursorTarget;

	/// <summary>
	/// Declared const, so its value is copied into every compiled reference; changing it needs
	/// those callers rebuilt.
	/// </summary>
	public const int MAX_BRUSH_SIZE = 10;

	/// <summary>
	/// BEGIN_REFORM and END_REFORM are 1 and 2, so both differ from the default 0 of an int field.
	/// </summary>
	public const int BEGIN_REFORM = 1;

	public const int END_REFORM = 2;

	public int reformMode;

	public int brushSize;

	public int brushType;

	public int brushDecalType;

	public int brushColor;

	public int cursorPointCount;

	public Vector3[] cursorPoints;

	public int[] cursorIndices;

	public Vector3 lastPrepareReformPoint;

	public Vector3 lastReformPoint;

	public int needSandCount;

	public Vector3 reformCenterPoint;

	public int disableOrExtra;

	public Vector3 disableOrExtraCenter;

	public float disableOrExtraSqrRadius;

	public int circlePointCount;

	public Vector3[] extraCirclePoints;

	public int[] extraCircleIndices;

	public int reformCircleCostSand;

	public int reformCircleGetSand;

	public int itemRegister;

	public int removeBasePitRuinId;

	public const int REMOVE_BASE_NEED_SAND = 100000;

	public bool buryVeins;

	public bool drawing;

	public int lineDrawingMode;

	public Vector3 startLineDrawPos;
}
