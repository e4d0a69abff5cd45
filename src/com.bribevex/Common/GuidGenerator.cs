/*
 * Produces ulong ids by atomically incrementing one long, so concurrent callers never receive the
 * same id.
 */
using System.Threading;

namespace com.bribevex.Common
{
    // 生成唯一的对象 Guid: 所有对象类型共用一个递增序号, 从1开始
    public class GuidGenerator
    {
        private long _lastGuid;

        public ulong GenerateGUID(ObjectType objectType)
        {
            return (ulong)Interlocked.Increment(ref _lastGuid);
        }
    }
}
