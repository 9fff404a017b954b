using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace TestSchrodingerBlackbox
{
    /// <summary>
    /// 监控站实体数据：
    /// 作为黑盒系统的边界采样点，维护其历史物品流记录，并负责统计分析与平稳性裁定。
    /// </summary>
    [Serializable]
    public class BlackboxMonitor
    {
        // === 物理建筑与拓扑位置信息 ===
        public int entityId;            // 监控站实体 ID
        public bool isInput;            // 是否为黑盒输入监控站
        public int targetBeltId;        // 监控站贴靠的传送带
        public sbyte offset;            // 监控站接取位置偏移量
        public int lastCargoId;         // 上一 Tick 物流中的 Proto 货物 ID
        /// <summary>
        /// formerCargoId keeps the cargo from two ticks back, alongside lastCargoId.
        /// </summary>
        public int formerCargoId;       // 再前一 Tick 物流中的 Proto 货物 ID
        public int lastCargoOffset;     // 上一 Tick 物流中的 Proto 物流偏移量
        public byte lastCargoStack;     // 上一 Tick 物流中的 Proto 货物堆叠数
        public int aliveTicks;

        // === 历史记录与统计分析容器 ===
        public int[] baseMonitorCycles;
        public int[] monitorCycles;
        public int[] itemIds;               // 物流记录：物品 Proto 集合
        public ItemFlowTrack[] itemFlows;   // 物流记录：连续历史
        public FlowResult[] analysisResults;// 收敛分析结果集合

        // === 监控站内部运行状态缓存 ===
        public int itemCount;           // 统计该监控站记录的物品种类数量
        public int cycleCount;          // 统计系统已执行的评测轮数

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddMonitorCycle(int cycle)
        {
        }

        /// <summary>
        /// Returns the slot for itemId.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetOrAddItemIndex(int itemId)
        {
            return 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InternalUpdate()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AnalyzeAllFlows()
        {

        }
    }

}
