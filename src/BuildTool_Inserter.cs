/*
 * Holds only data for a BuildTool subclass: the item in hand and its prefab, cast results against
 * terrain, platform, ground and objects, a start object, and lists of slot points and pose pairs,
 * plus an array of belt poses.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuildTool_Inserter : BuildTool
{
	public ItemProto handItem;

	public PrefabDesc handPrefabDesc;

	public bool castTerrain;

	public bool castPlatform;

	public bool castGround;

	public bool castTargetIsDestroy;

	public Vector3 castGroundPos;

	public Vector3 castGroundPosSnapped;

	public bool castObject;

	public int castObjectId;

	public Vector3 castObjectPos;

	public int startObjectId;

	public Vector3 startObjectPos;

	public bool cursorValid;

	public Vector3 cursorTarget;

	public bool waitForConfirm;

	public UIGame uiGame;

	public List<PosePair> posePairs;

	public List<SlotPoint> startSlots;

	public List<SlotPoint> endSlots;

	public Pose[] belt_slots;

	/// <summary>
	/// A value type, so reading an element of posePairs yields a copy; a change must be written
	/// back through the list indexer to take effect.
	/// </summary>
	public struct PosePair
	{
		public bool valid;

		public int startObjectId;

		public int endObjectId;

		public int startSlot;

		public int endSlot;

		public Pose startPose;

		public Pose endPose;

		public int startOffset;

		public int endOffset;

		public float bias;
	}

	public struct SlotPoint
	{
		public int objId;

		public int slotIdx;

		public Pose pose;
	}
}
