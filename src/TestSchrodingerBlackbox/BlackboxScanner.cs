/*
 * Turns chosen input and output monitor buildings into two results. ScanAndBuildGraph returns a
 * BlackboxBuildingTopology. ScanRecipes takes that building topology and returns a
 * BlackboxRecipeTopology, so the building scan has to run first. Both calls take the scan settings
 * by ref. The scanner keeps a GameData and a PlanetFactory reference in public fields. Helper
 * methods map a monitor to its belt and back, list upstream and downstream entity ids as sets,
 * test whether an entity is forbidden, normalize an entity id and list the item ids on a cargo
 * path.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TestSchrodingerBlackbox
{
    /// <summary>
    /// 黑盒区域拓扑扫描器：
    /// 基于监控站建筑递归遍历带有点-线物流拓扑图。
    /// </summary>
    public class BlackboxScanner
    {
        public GameData gameData;
        public PlanetFactory factory;

        // === 扫描方法 ===
        // 返回：扫描得到的拓扑结构（包含边界接口信息及内部节点快照）
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BlackboxBuildingTopology ScanAndBuildGraph(List<int> selectedInputMonitors,
        List<int> selectedOutputMonitors, ref BlackboxScanSettings scanSettings)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetBeltEntityIdByMonitor(int monitorEntityId)
        {
            return 1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetMonitorEntityIdByBelt(int beltEntityId)
        {
            return 1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HashSet<int> GetUpstreamEntities(int entityId)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HashSet<int> GetDownstreamEntities(int entityId)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsForbiddenEntity(int entityId)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetNormalizedId(int entityId)
        {
            return 0;
        }

        // 扫描并构建黑盒内部的配方生产拓扑树
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BlackboxRecipeTopology ScanRecipes(BlackboxBuildingTopology buildingTopology, ref BlackboxScanSettings scanSettings)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int[] QueryItemsFromCargoPath(int pathId)
        {
            return null;
        }


    }
}
