namespace RUnity.Common
{
    /// <summary>
    /// 日志输出接口
    /// </summary>
    public interface ILogger
    {
    }
}
