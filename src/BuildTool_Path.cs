/*
 * Holds only data for a BuildTool subclass: hand item and prefab, cast results, a start object and
 * target, altitude and tilt values, a point array with a separate count, path options and a
 * completion callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuildTool_Path : BuildTool
{
	public ItemProto handItem;

	public PrefabDesc handPrefabDesc;

	public bool castTerrain;

	public bool castPlatform;

	public bool castGround;

	public Vector3 castGroundPos;

	public Vector3 castGroundPosSnapped;

	public bool castObject;

	public int castObjectId;

	public Vector3 castObjectPos;

	public int startObjectId;

	public int startNearestAddonAreaIdx;

	public Vector3 startTarget;

	public bool cursorValid;

	public Vector3 cursorTarget;

	public bool waitForConfirm;

	public int altitude;

	public float tilt;

	public float startTilt;

	public Vector3[] pathPoints;

	public int pathPointCount;

	public int pathAlternative;

	public int pathSuggest;

	public bool geodesic;

	public bool forceVertical;

	public float maxSlope;

	public UIGame uiGame;

	public int[] tmp_conn;

	public List<int> tmp_links;

	public float buildindPathLength;

	/// <summary>
	/// A public delegate field rather than an event, so outside code can replace it outright as
	/// well as add handlers.
	/// </summary>
	public Action onPathCompleted;
}
