/*
 * Holds only cast and cursor state for a BuildTool subclass, with no hand item or placement data.
 */
using UnityEngine;

public class BuildTool_None : BuildTool
{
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
}
