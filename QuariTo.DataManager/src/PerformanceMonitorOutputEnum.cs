/*
 * Names output targets as bit values, so one value can select several targets.
 */
namespace QuariTo.DataManager
{
    public enum PerformanceMonitorOutputEnum : int
    {
        Log = 0x01,
        PerfMon = 0x02,
        /// <summary>
        /// 0x03 equals Log | PerfMon (0x01 | 0x02), selecting both outputs.
        /// </summary>
        LogPerfMon = 0x03
    }
}
