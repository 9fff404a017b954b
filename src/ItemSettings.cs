/// <summary>
/// Per-item rate and recipe ids, held in a static array.
/// </summary>
public struct ItemSettingData
{
    public float rate;

    public int[] recipeId;
}

public static class Objects
{
    public static ItemSettingData[] itemSettingHolder;
}
