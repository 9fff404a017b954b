/// <summary>
/// Gives access to the build action through actionBuild.
/// </summary>
public class PlayerController
{
	public PlayerAction_Build actionBuild;
}
