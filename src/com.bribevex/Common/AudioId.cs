namespace com.bribevex.Common
{
    /// <summary>
    /// 音效Id
    /// </summary>
    public enum AudioId
    {
        /// <summary>
        /// 背景音乐
        /// </summary>
        Bgm = 100000,

        /// <summary>
        /// 确认按钮
        /// 已经迁移到统一的UI代码
        /// </summary>
        Button = 200000,

        /// <summary>
        /// 关闭按钮
        /// </summary>
        Close = 200001,

        /// <summary>
        /// 失败音效
        /// </summary>
        Error = 200002,

        /// <summary>
        /// 一些UI提示音效 比如说评价面板弹出吧
        /// </summary>
        Hint = 200003,

        /// <summary>
        /// 正确操作时的音效
        /// </summary>
        Right = 200004,

        /// <summary>
        /// 收到物品(金币掉落)
        /// </summary>
        ItemGet = 200005,

        /// <summary>
        /// 通关
        /// </summary>
        PassLevel = 200006,

        /// <summary>
        /// 通关后旁白
        /// </summary>
        PassLevelFirwords = 200007,

        /// <summary>
        /// Ids are banded by kind: 100000 for music, 200000 upward for UI and game effects, and
        /// 300000 for the red packet cue. Effect ids run from 200000 to 200020 without gaps, so a
        /// new effect fits at 200021 without touching another band.
        /// </summary>
        WordSign = 200008,

        /// <summary>
        /// 文字
        /// </summary>
        Word = 200009,

        /// <summary>
        /// 建造
        /// </summary>
        Build = 200010,

        /// <summary>
        /// 修为（系統總等級）提升
        /// </summary>
        XiuWeiPromote = 200011,

        /// <summary>
        /// 撞击音效
        /// </summary>
        Collide = 200012,

        /// <summary>
        /// 合成
        /// </summary>
        Combine = 200013,

        /// <summary>
        /// 爆开
        /// </summary>
        Boom = 200014,

        /// <summary>
        /// 升级
        /// </summary>
        BallLevelUp = 200015,

        /// <summary>
        /// 金子 炸弹爆炸
        /// </summary>
        GoldBoom = 200016,

        /// <summary>
        /// 失败播放CG
        /// </summary>
        Lose = 200017,

        /// <summary>
        /// 成功播放CG
        /// </summary>
        Win = 200018,

        /// <summary>
        /// 桌子撞击壁面的撞击声音
        /// </summary>
        Table = 200019,

        /// <summary>
        /// 与桌面碰撞
        /// </summary>
        Collide1 = 200020,

        /// <summary>
        /// 红包来啦
        /// </summary>
        HongBaoLaiLa = 300000
    }
}
