namespace com.bribevex.Common
{
    //坦克技能二级分类
    public enum TankSkillSecondClass
    {
        Invalid = -1,
        YiDongSheJi = 0,    //移动射击
        JingZhiSheJi = 1,   //静止射击
        RaoHouSheJi = 2,    //绕后射击
        YinCangZhuangTian = 3, //隐藏装填
        MiaoZhunZhuangTian = 4, //瞄准装填
        /// <summary>
        /// Count 5 is one past the last real value; keep it last.
        /// </summary>
        Count = 5,              //坦克二级分类枚举数
    }
}
