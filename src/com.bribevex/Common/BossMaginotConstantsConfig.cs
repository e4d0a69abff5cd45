namespace com.bribevex.Common
{
    /// <summary>
    /// Every value here is an int, times included. ROB_MONEY_MIN and ROB_MONEY_MAX bound one range,
    /// so MIN should not exceed MAX.
    /// </summary>
    public class BossMaginotConstantsConfig : JsonData
    {
		//战斗场景ID
		public int BATTLE_SCENE_ID;

		//战斗奖励物品ID
		public int BATTLE_REWARD_ITEM_ID;

		//战斗奖励物品数量
		public int BATTLE_REWARD_ITEM_COUNT;

		//战斗奖励声望
		public int BATTLE_REWARD_SHENG_WANG;

		//怪物ID
		public int BOSS_MONSTER_ID;

		//怪物大站位
		public int MONSTER_POSITION;

		//怪物等级
		public int MONSTER_INIT_LEVEL;

		//怪物星级
		public int MONSTER_STAR_LEVEL;

		//杀死奖励随机包
		public int KILL_BOSS_GIVE_RANDOM_ID;

		//玩家复活时间
		public int PLAYER_REVIVE_TIME;

		//玩家杀死随机包ID
		public int BOSS_DIE_REWARD_DIAMOND;

		//用户杀死BOSS宝箱随机ID
		public int BOSS_DIE_REWARD_GIVE_RANDOM_ID;

		//抢铜钱时间
		public int ROB_MONEY_TIME;

		//抢铜钱次数
		public int ROB_MONEY_COUNT;

		//抢铜钱最小数量
		public int ROB_MONEY_MIN;

		//抢铜钱最大数量
		public int ROB_MONEY_MAX;

		//抢铜钱固定奖励物品
		public int ROB_MONEY_ITEM_ID;

		//抢铜钱固定奖励物品数量
		public int ROB_MONEY_ITEM_COUNT;

		//抢铜钱固定奖励物品
		public int ROB_MONEY_ITEM_PROBABILITY;

		//领取宝箱基础时间
		public int OPEN_BOX_BASIC_TIME;

		//领取宝箱奖励随机包
		public int OPEN_BOX_GIVE_RANDOM_ID;

		//BOSS减弱级数
		public int BOSS_WEAKEN_LEVEL;

		//BOSS 难度等级
		public int BOSS_GROW_MAX_LEVEL;

		//奖励排行榜最大玩家个数
		public int BOSS_RANK_MAX_PLAYER;

		public int OFFLINE_BATTLE_REWARD_COUNT;

		//领取击杀奖励显示品级
		public int OPEN_BOX_REWARD_SHOW_PINJI;
	}

}
