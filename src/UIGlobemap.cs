/*
 * Keeps the state of a globe map view: a fade value with a target inside the 0 to 1 range and a
 * fixed speed constant, plus yaw, pitch and rotation taken as an origin. It also keeps fields for
 * teleport and locator handling. Its one computed member, modeReady, combines the fade with the
 * focus flag.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UIGlobemap : ManualBehaviour
{
	public UIGame uiGame;

	public GameCamera gameCamera;

	public float fade;

	public float fadeTarget;

	public const float minFade = 0f;

	public const float maxFade = 1f;

	public const float fadeSpeed = 1.2f;

	public float origin_yaw;

	public float origin_pitch;

	public Quaternion start_rotation;

	public bool isShieldVisible;

	public float modeEnterTime;

	public bool waitingToGiveNextTarget;

	public Vector3 nextPosition;

	public float nextDist;

	[Header("teleport")]
	public CircleGizmo teleportGizmo0;

	public CircleGizmo teleportGizmo1;

	public float teleportCd;

	public float mouseRPressingTime;

	public float gizmoRadius;

	public float bodyRadius;

	public Vector3 teleportTargetPos;

	public bool hasTeleported;

	[Header("locator")]
	public float locateMouseRPressingTime;

	public bool ignoreLocate;

	public bool locateTargetValid;

	public int locateTargetAstroId;

	public int locateTargetDetailId;

	public Vector3 locateTargetPos;

	public float th;

	public bool ignoreTeleport;

	public float h;

	/// <summary>
	/// This is true only at full fade with focus set. A fade of 0.9 gives false whatever the focus
	/// is.
	/// </summary>
	public bool modeReady
	{
		get
		{
			if (fade >= maxFade)
			{
				return _globemapFocus;
			}

			return false;
		}
	}
}
