/*
 * Empty classes, structs and enums with no members or behaviour; BGM_CombatController and VFEffect
 * derive from MonoBehaviour, and ChartPresets and HashSystem each nest one empty type.
 */
using UnityEngine;

public class BGM_CombatController : MonoBehaviour
{
}

public class BuiltinConfig
{
}

public class ChartPresets
{
	public enum EUsage
	{
	}
}

public class CustomCharts
{
}

public class Compound
{
}

public struct DeepProfilerSample
{
}

public class GameLogic
{
}

public class GameThreadController
{
}

public class GalaxyData
{
}

public class HashSystem
{
	public struct Cell
	{
	}
}

public class PlayerMove_Sail
{
}

public class VFEffect : MonoBehaviour
{
}

public class RETNode
{
}

public class BlackboxNode
{
}

public enum DebugKeyCode
{
}

public enum EObjectType
{
}

public enum EStatPlanType
{
}
