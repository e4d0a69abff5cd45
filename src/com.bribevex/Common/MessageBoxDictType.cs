namespace com.bribevex.Common
{
    /// <summary>
    /// IDs to WordTemplateWithStringOnly.txt, 填写表时避免冲突
    /// </summary>
    public enum MessageBoxDictType
    {
        /// <summary>
        /// 登录失败
        /// </summary>
        LoginError = 1,
        /// <summary>
        /// 当前无法联机，请稍后重试
        /// </summary>
        Reconnect = 2,
        /// <summary>
        /// "服务器关闭"
        /// </summary>
        SeverClose = 3,
        /// <summary>
        /// "服务器关闭中"
        /// </summary>
        SeverClosing = 4,
        /// <summary>
        /// 当前该功能不可用
        /// </summary>
        FunctionUnavailable = 5,
        /// <summary>
        /// 退出游戏
        /// </summary>
        LogOut = 6,
        /// <summary>
        /// 提示
        /// 数据载入失败
        /// 重新启动
        /// </summary>
        DataLoadingError = 7,
        /// <summary>
        /// "关闭"
        /// 限时好礼
        /// 数量有限，先到者得
        /// 元
        /// 购买"
        /// </summary>
        GoodLuckBoxBuy = 8,
        /// <summary>
        /// "跳过新手引导"
        /// 您是否确认已经学会游戏的基本指令，并想要跳过新手引导？
        /// 确认
        /// 取消
        /// </summary>
        BeginnerSkip = 9,
        /// <summary>
        /// 抱歉,您无法登录该游戏
        /// 根据国家相关规定,8周岁以下的玩家不能进入游戏
        /// </summary>
        FangChenMi1 = 10,
        /// <summary>
        /// 健康游戏忠告!
        /// 抵制不良游戏,拒绝盗版游戏.理性游戏,合理安排时间,享受健康生活
        /// </summary>
        FangChenMi2 = 11,
        /// <summary>
        /// 检测到最新版本\n是否强制更新
        /// </summary>
        ForceUpdate = 12,
        /// <summary>
        /// Every value here is a row id in WordTemplateWithStringOnly.txt, so a new entry needs an
        /// id not yet used in that file. Renumbering one would show another row's text. Ids run 1
        /// to 14 without gaps.
        /// </summary>
        MessageBox3 = 13,
        /// <summary>
        /// 确认退出
        /// </summary>
        ExitTishi=14
    }
}
