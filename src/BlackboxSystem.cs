/// <summary>
/// Groups the game data with the object pools of blackbox sources and contexts.
/// </summary>
public class BlackboxSystem
{
    public GameData gameData;

    public ObjectPool<BlackboxSource> blackboxSources;

    public ObjectPool<BlackboxContext> blackboxContexts;
}
