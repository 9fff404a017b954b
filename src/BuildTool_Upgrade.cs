/*
 * Holds only data for a BuildTool subclass: an upgrade level, cursor type and size, three filter
 * flags, a chain flag, four neighbour ids, cast results and a set of ids.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuildTool_Upgrade : BuildTool
{
	public int upgradeLevel;

	public int cursorType;

	public int cursorSize;

	public bool filterFacility;

	public bool filterBelt;

	public bool filterInserter;

	public bool chainReaction;

	public int handItemBeforeExtraMode;

	public int neighborId0;

	public int neighborId1;

	public int neighborId2;

	public int neighborId3;

	public bool castTerrain;

	public bool castPlatform;

	public bool castGround;

	public Vector3 castGroundPos;

	public Vector3 castGroundPosSnapped;

	public bool castObject;

	public int castObjectId;

	public Vector3 castObjectPos;

	public bool cursorValid;

	public Vector3 cursorTarget;

	/// <summary>
	/// A HashSet, so adding an id already present leaves a single entry.
	/// </summary>
	public HashSet<int> once_upgrades;
}
