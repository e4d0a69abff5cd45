namespace com.bribevex.Common
{
    // 模块数据单例: 启动时 Init + OnLoadData, 之后每帧 Tick (见 ContextUtils.AllModelSingletons); 登录与进入大厅时收到通知
    public interface IModelSingleton
    {
        /// <summary>
        /// Init is declared first and runs before OnLoadData. Tick is then called once per frame.
        /// </summary>
        void Init();

        void OnLoadData();

        /// <summary>
        /// The frame time is given in seconds, not the milliseconds the LogManager stopwatches
        /// report.
        /// </summary>
        void Tick(float deltaTimeInSecond);

        void OnHumanLoginBefore();

        void OnHumanLogin();

        void OnHumanLoginAfter();

        void AfterEnterHallScene();
    }
}
