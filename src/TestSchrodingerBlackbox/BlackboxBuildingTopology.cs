using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace TestSchrodingerBlackbox
{
    /// <summary>
    /// 黑盒区域总领拓扑结果：
    /// 记录扫描区域内所有接口及内部节点的拓扑连接关系，为后续配方树构建提供基础数据。
    /// </summary>
    public class BlackboxBuildingTopology
    {
        // === 接口 Entity ID 集合 ===
        // 存储扫描区域与外界连通的输入监控建筑的 entityId
        public HashSet<int> inputMonitorEntityIds;
        // 存储扫描区域与外界连通的输出监控建筑的 entityId
        public HashSet<int> outputMonitorEntityIds;
        // 存储黑盒区域直接相邻的输入传送带（原始 entityId）
        public HashSet<int> inputBeltEntityIds;
        // 存储黑盒区域直接相邻的输出传送带（原始 entityId）
        public HashSet<int> outputBeltEntityIds;

        // === 内部节点拓扑快照 ===
        // Key: 传送带 entityId，Value: 包含该带上下游关系的节点
        public Dictionary<int, BlackboxNode> internalNodes;

        // === 扫描警告与异常记录 ===
        public List<BlackboxNode> warningNodes;
        public List<BlackboxNode> errorNodes;
        public List<BlackboxNode> ambigiousNodes;

        /// <summary>
        /// 检查拓扑是否拥有有效的输入和输出接口
        /// </summary>
        public bool IsValid
        {
            // Both monitor sets must be allocated and non-empty. An empty set on either side makes
            // the topology invalid.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => inputMonitorEntityIds?.Count > 0 && outputMonitorEntityIds?.Count > 0;
        }
    }
}
