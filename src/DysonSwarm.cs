/*
 * Keeps the state of a Dyson swarm around one star as plain fields, with no methods here. Sails
 * and bullets each have a pool array, a capacity, a cursor, and an int recycle array with its own
 * cursor. Orbits sit in a SailOrbit array with a cursor and a capacity. Expiry and absorb orders
 * each have a start cursor and an ending index. GPU data lives in several ComputeBuffers and one
 * ComputeShader, whose kernel and property ids are cached as ints next to a thread count for each
 * kernel.
 */
using System.Collections.Generic;
using UnityEngine;

public class DysonSwarm
{
	public DysonSphere dysonSphere;

	public GameData gameData;

	public StarData starData;

	public int randSeed;

	public int sailCapacity;

	public int sailCursor;

	public DysonSailInfo[] sailInfos;

	public int[] sailRecycle;

	public int sailRecycleCursor;

	public DysonSail[] tmpSolarSail;

	public DysonSail[] sailPoolForSave;

	public SailOrbit[] orbits;

	public int orbitCursor;

	public int orbitCapacity;

	public const int kMaxOrbit = 20;

	public Vector4[] orbitColorsHSVA;

	public ExpiryOrder[] expiryOrder;

	public int expiryCursor;

	public int expiryEnding;

	public bool eternal;

	public AbsorbOrder[] absorbOrder;

	public int absorbCursor;

	public int absorbEnding;

	public SailBullet[] bulletPool;

	public int bulletCapacity;

	public int bulletCursor;

	public int[] bulletRecycle;

	public int bulletRecycleCursor;

	public ComputeBuffer swarmBuffer;

	public ComputeBuffer sailOrbitColorsBuffer;

	public ComputeBuffer swarmInfoBuffer;

	public ComputeBuffer bulletBuffer;

	public ComputeBuffer nearIdBuffer;

	public ComputeBuffer argBuffer;

	public uint[] args;

	public ComputeShader computeShader;

	public Material sailFarMaterial;

	public Material sailNearMaterial;

	public Material bulletMaterial;

	/// <summary>
	/// Readonly, so this object reference cannot be reassigned after construction, and every user
	/// of the field sees the same instance.
	/// </summary>
	public readonly object bullet_pool_lock;

	public int kernelUpdatePosId;

	public int kernelUpdateVelId;

	public int kernelBlitBufferId;

	public int kernelAppendNearId;

	public int propGravityId;

	public int propBufferId;

	public int propNewBufferId;

	public int propInfoBufferId;

	public int propNewInfoBufferId;

	public int propNearBufferId;

	public int propNodeBufferId;

	public int propGameTickId;

	public int propCameraPosId;

	public int propNearThrshId;

	public int propNearCursorId;

	public uint threadNumUpdatePos;

	public uint threadNumUpdateVel;

	public uint threadNumBlitBuffer;

	public uint threadNumAppendNear;

	public int propMatSizeId;

	public float sizeInMat;

	private long lq;

	/// <summary>
	/// Each entry pairs a DysonSail value with an int, and the list has its own readonly object
	/// field beside it.
	/// </summary>
	public List<(DysonSail, int)> _add_solar_sail_list;

	public readonly object _add_solar_sail_list_lock;

	public bool memory_cleared;

	public int autoConstructSeed;

	public const int kAbsorbTick = 14400;
}
