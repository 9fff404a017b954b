/*
 * Holds one recipe node: its recipeId, two float arrays of net input and net output rates indexed
 * like the item protos, and a currentLoadRatio. Init, Free and Clear manage its lifecycle.
 * AddInputItem and AddOutputItem each take an item id and an items-per-minute rate. CutNetFlows is
 * declared alongside them.
 */
using System.Runtime.CompilerServices;

namespace TestSchrodingerBlackbox
{
    /// <summary>
    /// BlackboxRecipeTopology 内的具体配方节点
    /// </summary>
    public class RecipeNode
    {
        // 关联的配方 Proto ID
        public int recipeId;

        // === 物流聚合速率记录 ===
        // 索引与 itemProto 数组对应，单位：个/分钟
        // 表示所有底层下属的黑盒节点将要消耗的物品的总净速率
        public float[] netInputRates;
        // 记录所有底层下属的黑盒节点将产出物品的总净速率
        public float[] netOutputRates;

        public float currentLoadRatio;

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
        public void AddInputItem(int itemId, float itemPerMinute)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOutputItem(int itemId, float itemPerMinute)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CutNetFlows()
        {
        }


    }
}
