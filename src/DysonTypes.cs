/// <summary>
/// Empty Dyson sphere, sail, order and bullet types with no members.
/// </summary>
public class DysonSphere
{
}

public struct DysonSail
{
}

public struct DysonSailInfo
{
}

public struct ExpiryOrder
{
}

public struct AbsorbOrder
{
}

public struct SailBullet
{
}
