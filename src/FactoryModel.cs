/*
 * A Unity component that gathers the rendering state for one planet's factory. It holds the
 * PlanetData, references to instancing managers and renderers, private GPU compute buffers with
 * public length counters, visibility toggles and fixed model indices. Other code reads and sets
 * these fields; this class declares them only.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class FactoryModel : MonoBehaviour
{
	public PlanetData planet;
	public GPUInstancingManager gpuiManager;
	public BPGPUInstancingManager bpgpuiManager;
	public ConnGizmoRenderer connGizmoRenderer;
	public PowerSystemRenderer powerSystemRenderer;
	public DefenseSystemRenderer defenseSystemRenderer;
	public EntitySignRenderer entitySignRenderer;
	public EnemyDFGroundRenderer dfGroundRenderer;
	public EnemyFormationRenderer[] dfFormRenderers;
	public EnemyFormationGroup[] enemyFormationBases;
	public int enemyFormationBaseCount;
	/// <summary>
	/// ComputeBuffers hold GPU memory that Unity does not free through garbage collection, so each
	/// one must be released explicitly.
	/// </summary>
	private ComputeBuffer _entityAnimBuffer;
	private ComputeBuffer _entitySignBuffer;
	private ComputeBuffer _entitySignIdBuffer;
	private ComputeBuffer _craftAnimBuffer;
	private ComputeBuffer _veinAnimBuffer;
	private ComputeBuffer _enemyAnimBuffer;
	/// <summary>
	/// These are separate ints, so nothing here keeps them equal to any buffer's size.
	/// </summary>
	public int entityAnimBufferLen;
	public int entitySignBufferLen;
	public int craftAnimBufferLen;
	public int veinAnimBufferLen;
	public int enemyAnimBufferLen;
	public int inspectedDestroyedPrebuildId;
	public WreckageContainer wreckageContainer;
	/// <summary>
	/// Static, so one value is shared by every FactoryModel instance.
	/// </summary>
	public static bool whiteMode0;
	/// <summary>
	/// Plain bools default to false, so every part listed here is drawn until a flag is set.
	/// </summary>
	public bool disableTraffics;
	public bool disableCargos;
	public bool disableLogisticDrones;
	public bool disableLogisticCouriers;
	public bool disableFactoryEntities;
	public bool disableFleet;
	public bool disableMinimapBatches;
	public bool disableEntitySigns;
	public bool disableDFTrucks;
	public bool disableDFUnits;
	/// <summary>
	/// These also default to false, so the power and field overlays stay off until set.
	/// </summary>
	public bool drawPowerArc;
	public bool drawPowerConn;
	public bool drawPowerDisks;
	public bool drawPowerConsumers;
	public bool drawATFieldShape;
	public Material stationCollectorMat;
	public Material constructionDroneEffMat;
	public Color collectorEffectColor;
	public bool needRefreshConnGizmo012;
	public Camera minimapCamera;
	public Camera radarMapCamera;
	public bool enemyUnitsDirty;
	/// <summary>
	/// As const values these indices are copied into any code that uses them when it is built.
	/// </summary>
	public const int kEnemyRaiderModelIndex = 300;
	public const int kEnemyRangerModelIndex = 301;
	public const int kEnemyGuardianModelIndex = 302;
	public bool craftDirty;
	public const int kMechaGroundFleetModelIndex = 442;
	public const int kBattleBaseGroundFleetModelIndex = 447;
	public const int kFighterTypeAModelIndex = 448;
	public const int kFighterTypeFModelIndex = 449;
	public const int kFighterTypeEModelIndex = 450;
	public const int kConstructionDroneModelIndex = 454;
}
