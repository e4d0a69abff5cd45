/*
 * Implements each model-singleton lifecycle hook as an empty method. When LoginModel's login
 * phases and ChangeSceneCommand's hall-entry loop reach this model, nothing changes.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Player
{
    // 玩家模块的数据都在存档里 (GameRecord.Role.HaveAgreement, GameRecord.System.Name/IdCard), 模块本身不持有数据
    public class PlayerModel : Singleton<PlayerModel>, IModelSingleton
    {
        public void Init()
        {
        }

        public void OnLoadData()
        {
        }

        public void OnHumanLoginBefore()
        {
        }

        public void OnHumanLogin()
        {
        }

        public void OnHumanLoginAfter()
        {
        }

        public void AfterEnterHallScene()
        {
        }

        public void Tick(float deltaTimeInSecond)
        {
        }
    }
}
