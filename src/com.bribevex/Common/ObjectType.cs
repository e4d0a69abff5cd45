namespace com.bribevex.Common
{
    /// <summary>
    /// 对象类型, 数值是会保存的
    /// 新增对象类型需要先确定
    /// </summary>
    public enum ObjectType
    {
        /// <summary>
        /// 通用静态物件 
        /// </summary>
        Matter = 0,
        /// <summary>
        /// 角色，比如说坦克，用于刷怪使用
        /// </summary>
        Actor = 1,
        /// <summary>
        /// 过场动画
        /// </summary>
        MovieBehaviour = 2,
        /// <summary>
        /// 装甲车
        /// </summary>
        TankObject = 3,
        /// <summary>
        /// taskqueue
        /// </summary>
        TaskQueue=4,
        /// <summary>
        /// Values are stored, so never reuse or renumber one; the next free value is 10, after
        /// GroupId.
        /// </summary>
        JiaoFeiStage=5,
        YouTianBox=6,
        /// <summary>
        /// 监察者
        /// </summary>
        Observer=7,
        
        /// <summary>
        /// 倒计时类型对象
        /// </summary>
        CountDown=8,
        /// <summary>
        /// 战斗组id
        /// </summary>
        GroupId=9,
    }
}
