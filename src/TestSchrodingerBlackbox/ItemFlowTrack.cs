/*
 * Defines FlowResult, the per-item steadiness record for one monitor, which has a Reset method.
 * Also defines ItemFlowTrack, which keeps a signed-byte history for one item flow with a
 * MAX_HISTORY of 72000 entries, the ticks of its first record and last update, and SyncTick and
 * RecordFlow methods that take the current tick.
 */
using System.Runtime.CompilerServices;

namespace TestSchrodingerBlackbox
{
    /// <summary>
    /// 记录特定监控站中，单种物品的收敛分析结果
    /// </summary>
    [System.Serializable]
    public struct FlowResult
    {
        public bool isSteady;               // 该物品流是否收敛平稳
        public int steadyCycle;             // 达到收敛所需的系统 Cycle 数
        public float itemsPerMinute;        // 平稳状态下的估算流速
        public float variance;              // 流速的方差

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
        }
    }

    public class ItemFlowTrack
    {
        public const int MAX_HISTORY = 72000;
        public sbyte[] history;
        public int lastUpdatedTick;
        public int firstRecordTick;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SyncTick(int currentTick)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RecordFlow(int currentTick, sbyte bytes)
        {
        }
    }
}
