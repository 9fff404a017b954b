/// <summary>
/// Forwards warnings unchanged to UnityEngine.Debug.LogWarning.
/// </summary>
public static class Log
{
    public static void Warn(string message)
    {
        UnityEngine.Debug.LogWarning(message);
    }
}
