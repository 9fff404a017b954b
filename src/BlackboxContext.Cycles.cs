public partial class BlackboxContext
{
    /// <summary>
    /// A flow that repeats every multi seconds matches a recipe whose cycle it divides.
    /// </summary>
    public bool TestCycleMatching(long multi, int recipeCycle)
    {
        return multi > 0 && recipeCycle % multi == 0;
    }
}
