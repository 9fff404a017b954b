/*
 * Holds one order as plain data: its kind, a world-space target and, for mining, the object's
 * type, id and position. The static helpers build Stop, Move and MinerMine nodes.
 */
using UnityEngine;

public class OrderNode
{
	public EOrderType type;

	public Vector3 target;

	public EObjectType objType;

	public int objId;

	public Vector3 objPos;

	public bool targetReached;

	/// <summary>
	/// Builds a new node on every access, so no caller ever shares a Stop instance with another.
	/// </summary>
	public static OrderNode Stop => new OrderNode
	{
		type = EOrderType.Stop
	};

	public static OrderNode MoveTo(Vector3 target)
	{
		return new OrderNode
		{
			type = EOrderType.Move,
			target = target
		};
	}

	public static OrderNode MineTarget(Vector3 target, EObjectType objType, int objId, Vector3 _objPos)
	{
		return new OrderNode
		{
			type = EOrderType.MinerMine,
			target = target,
			objType = objType,
			objId = objId,
			objPos = _objPos
		};
	}
}
