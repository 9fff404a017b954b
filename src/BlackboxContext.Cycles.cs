public partial class BlackboxContext
{
    public bool TestCycleMatching(long multi, int recipeCycle)
    {
        throw new System.NotImplementedException("J2");
    }
}
