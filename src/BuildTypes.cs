/// <summary>
/// Empty classes and enums for building, blueprints, physics and commands; the five BuildTool_
/// classes all derive from BuildTool.
/// </summary>
public class BuildTool
{
}

public class BuildTool_Click : BuildTool
{
}

public class BuildTool_Dismantle : BuildTool
{
}

public class BuildTool_BlueprintCopy : BuildTool
{
}

public class BuildTool_BlueprintPaste : BuildTool
{
}

public class BuildTool_Addon : BuildTool
{
}

public class BuildModel
{
}

public class BuildPreview
{
}

public class BlueprintData
{
}

public class BlueprintBookHeader
{
}

public class PlayerAction
{
}

public class NearColliderLogic
{
}

public class PlanetPhysics
{
}

public class PlanetAuxData
{
}

public class RaycastLogic
{
}

public enum EBlueprintMode
{
}

public enum ECommand
{
}
