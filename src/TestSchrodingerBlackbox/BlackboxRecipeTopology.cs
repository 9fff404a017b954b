/*
 * Holds the recipe-network solution for one blackbox region as array-and-count pairs: the
 * connected input monitor ids, the valid output item ids, the RecipeNode entries kept for solving
 * and the RETNode roots, plus a separate RETNode cache array. Its methods cover the lifecycle
 * (Init, Free, Clear), registering output items and getting or adding recipe nodes by recipe id, a
 * pruning pass, RET calculation and per-item RET node lookup. ResolveDemand takes a RETNode, a
 * needed amount and an array of available input amounts, and returns a float.
 */
using System.Runtime.CompilerServices;

namespace TestSchrodingerBlackbox
{
    /// <summary>
    /// 黑盒区域配方网结果：
    /// 存储经过搜索、拓扑剪枝及递归求解后，黑盒内部生产链路的最终计算解。
    /// </summary>
    public class BlackboxRecipeTopology
    {
        public int[] connectedInputMonitorIds;
        public int connectedInputMonitorIdsCount;

        // 从拓扑中提取的、黑盒内产物全集（用于后续目标选择）
        public int[] validOutputItemIds;
        public int validOutputCount;

        // 剔除孤立节点和死路后，保留下来参与求解的有效配方节点
        public RecipeNode[] recipeNodes;
        public int recipeNodeCount;

        // 配方求解树序列：黑盒单次推论的中间结果
        public RETNode[] recipeRoots;
        public int recipeRootCount;
        public RETNode[] recipeNodeCache;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Free()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddValidOutputItem(int itemId)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RecipeNode GetOrAddRecipeNode(int recipeId)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsValidOutput(int itemId)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExecutePruning()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalculateRET()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RETNode GetOrBuildASTNode(int itemId)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public float ResolveDemand(RETNode node, float neededAmount, float[] availableInputs)
        {
            return 0;
        }
    }
}
