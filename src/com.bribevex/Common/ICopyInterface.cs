/*
 * Both copy methods return object, so callers must cast the result.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 深拷贝的接口
    /// </summary>
    public interface ICopyInterface
    {
        object ShallowCopy();
        object DeepCopy();
    }
}
