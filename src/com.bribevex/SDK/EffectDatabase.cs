/*
 * Reads one effect table row's resource path from the serializer at the given line.
 */
using com.bribevex.Common;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 特效表中特效本身的数据: 特效预设的资源路径
    /// </summary>
    public class EffectDatabase
    {
        public string ResourcePath;

        public void MapData(ITableSerializer s, int lineIndex)
        {
            s.Parse(lineIndex, ref ResourcePath);
        }
    }
}
