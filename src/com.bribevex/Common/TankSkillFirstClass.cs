namespace com.bribevex.Common
{
    //坦克技能一级分类
    public enum TankSkillFirstClass
    {
        Invalid = -1,
        TuiJin = 0, //推进
        SheJi = 1,  //射击
        ZhuangTian = 2, //装填
        MiaoZhunZhuanXiang = 3, //瞄准转向
        ChongZhuang = 4,    //冲撞
        YanHu = 5,          //掩护
        YinCang = 6,        //隐藏
        YanTi = 7,          //烟雾
        XiuLi = 8,          //修理
        /// <summary>
        /// Count is 9, one past XiuLi; keep it last when adding classes.
        /// </summary>
        Count = 9,          //技能分类枚举数
    }
}
