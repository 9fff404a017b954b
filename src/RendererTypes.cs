/// <summary>
/// Empty renderer and simulator classes with no members, except EnemyDFGroundRenderer, which holds
/// a MinimapRenderer, and MinimapRenderer, which holds a minimapScale.
/// </summary>
public class GPUInstancingManager
{
}

public class BPGPUInstancingManager
{
}

public class ConnGizmoRenderer
{
}

public class PowerSystemRenderer
{
}

public class DefenseSystemRenderer
{
}

public class EntitySignRenderer
{
}

public class EnemyDFGroundRenderer
{
	public MinimapRenderer minimapRenderer;
}

public class MinimapRenderer
{
	public float minimapScale;
}

public class EnemyFormationRenderer
{
}

public class EnemyFormationGroup
{
}

public class LogisticShipRenderer
{
}

public class DFCarrierRenderer
{
}

public class WreckageContainer
{
}

public class UniverseSimulator
{
}
