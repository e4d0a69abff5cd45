/*
 * Owns the HTTP and data managers. InitAsync runs data initialization as a nested coroutine. Tick
 * advances the local clock, the centre-server clock and the task queue by the frame delta, then
 * lets both daily refresh managers check without a delta.
 */
using System.Collections;

namespace com.bribevex.Common
{
    /// <summary>
    /// 公共管理: 启动时加载配置与表格, 每帧驱动时间、任务队列与每日刷新
    /// </summary>
    public class CommonManager
    {
        public HttpManager HttpManager { get; } = new HttpManager();

        public DataManager DataManager { get; } = new DataManager();

        public IEnumerator InitAsync()
        {
            yield return DataManager.InitAsync();
        }

        public void Tick(float deltaTimeInSecond)
        {
            ManagerMediator.SystemTimeManager.Tick(deltaTimeInSecond);
            ManagerMediator.CentreServerSystemTimeManager.Tick(deltaTimeInSecond);
            ManagerMediator.TaskQueueManager.Tick(deltaTimeInSecond);
            ManagerMediator.DailyRefreshTimeManager.Tick();
            ManagerMediator.CentreServerDailyRefreshTimeManager.Tick();
        }
    }
}
