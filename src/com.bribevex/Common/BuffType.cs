/*
这个的删除会导致表配置错误，可以有空的时候再依照用到的地方进行合法性替换
枚举到表的引用必须是这个枚举对应的Id这列不许删改，Int表可能会引用到枚举(和策划确认)
因为策划表里也有相应定义，所以Int表中引用到枚举的Id不能随便变动，在新增时，尽量以从0开头的最大数进行自增
*/

namespace com.bribevex.Common
{
    // buff类型
    public enum BuffType
    {
        // 履带故障
        LV_DAI_GU_ZHANG = 0,
        // 装甲损坏
        ZHUANG_JIA_SUN_HUAI = 1,
        // 炮管故障
        PAO_GUAN_GU_ZHANG = 2,
        // 弹药架故障
        DAI_YAO_JIA_GU_ZHANG = 3,
        // 发动机故障
        FA_DONG_JI_GU_ZHANG = 4,
        // 炮塔故障
        PAO_TA_GU_ZHUANG = 5,
        // 火控故障
        HUO_KONG_GU_ZHUANG = 6,
        // 油箱损毁
        YOU_XIANG_SUN_HUI = 7,
        /// <summary>
        /// CONFIG is not a fault like the entries above, yet its id 8 is fixed by table references.
        /// </summary>
        CONFIG = 8,
    }
}
