/*
 * A MonoBehaviour test harness for the blackbox system, laid out for the Inspector. The startScan
 * and clearTopology flags and an EBlackboxControlState sit under the Control header, scanSettings
 * under ScanSetting, and the input and output BlackboxMonitor lists under Speed Test. It keeps the
 * latest BlackboxBuildingTopology and BlackboxRecipeTopology, and float arrays for external
 * inputs, aggregated actual outputs, output gaps and input leftovers. It also keeps the health and
 * steadiness flags and a testTicks counter. Unity calls FixedUpdate, Update, OnDrawGizmos and
 * OnGUI itself. The topology scan, clearing, monitor creation and teardown, the output steadiness
 * check and the health evaluation are separate public methods.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace TestSchrodingerBlackbox
{
    public class TestSchrodingerBlackBox : MonoBehaviour
    {
        public GameData gameData;
        // === 拓扑与 UI 状态数据 ===
        public List<int> testInputMonitors;     // 视为输入黑盒的 Monitor 列表
        public List<int> testOutputMonitors;    // 视为输出黑盒的 Monitor 列表

        [Header("ScanSetting")]
        public BlackboxScanSettings scanSettings;

        [Header("Control")]
        public bool startScan;
        public bool clearTopology;
        public EBlackboxControlState state;

        [Header("Speed Test")]
        // === 监控器集合 ===
        public List<BlackboxMonitor> inputBlackboxMonitors;
        public List<BlackboxMonitor> outputBlackboxMonitors;

        // 测速阶段
        public bool speedTestRunning;

        // 内部配方与拓扑引擎实例
        public BlackboxBuildingTopology buildingTopology;
        public BlackboxRecipeTopology recipeTopology;

        // 持久化内部状态与中间变量
        public float[] currentExternalInputs;
        public float[] aggregatedActualOutputs;
        public float[] outputGaps;
        public float[] inputLeftovers;
        public bool blackboxHealthy;
        public int testTicks;
        public bool isSystemSteady;

        // GUI 滚动窗口容器坐标
        public Vector2 guiScrollPos;

        public bool active
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FixedUpdate()
        {

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update()
        {

        }


        // === 核心组件调用映射 ===
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RunTopologyScan()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearTopology()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateBlackboxMonitors()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DestoryBlackMonitors()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckOutputsSteady()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EvaluateBlackboxHealth()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnDrawGizmos()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnGUI()
        {
        }
    }

}
