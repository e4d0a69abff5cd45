/*
 * Holds one effect's name, instance count and particle count, and formats them either as a
 * readable log line or as a tab-separated row whose columns line up with GetFileHead's header.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 特效性能报告: 一种特效的实例数与粒子数
    /// </summary>
    public class EffectPerformanceReport
    {
        public string Name;
        public int PrefabCount;
        public int TotalParticleCount;

        public string GetLog()
        {
            return "特效名字[ " + Name + " ]，个数[ " + PrefabCount + " ]，粒子数[ " + TotalParticleCount + " ]";
        }

        public static string GetFileHead()
        {
            return "特效名字\t个数\t粒子数\t";
        }

        public string GetFileContent()
        {
            return Name + "\t" + PrefabCount + "\t" + TotalParticleCount;
        }
    }
}
