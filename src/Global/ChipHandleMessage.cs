/*
 * Routes the three phone-chip activity exchanges (init, sign, draw), each a send method plus a
 * response handler. MessageManager.DispatchMessage calls these handlers only after the response
 * has passed its errorCode check. Every handler writes its state into the shared ActivityModel
 * singleton before it fires any UI or activity signal, so listeners read the updated values.
 */
using com.bribevex.Common;
using com.bribevex.Activity;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.Game.Login;
using com.bribevex.Context.UI;

public class ChipHandleMessage
{
    public static void SendPhoneInitMsg(int level)
    {
        // Every request here is sent the same way: a new request object carrying the level, with
        // SendMessage(5000).
        new CGPhoneInit(level).SendMessage(5000);
    }
    public static void HandleMessage(GCPhoneInit gcPhoneInit)
    {
        // Copies the server's sign, draw and chip fields into the model, then sets the server
        // time. LoadData and GotoLogin run only after the model is filled.
        Singleton<ActivityModel>.Instance.phoneSignMs = gcPhoneInit.signMs;
        Singleton<ActivityModel>.Instance.phoneDrawCount = gcPhoneInit.drawCount;
        Singleton<ActivityModel>.Instance.phoneSignDay = gcPhoneInit.signDay;
        Singleton<ActivityModel>.Instance.RedChip = gcPhoneInit.redPackChip;
        Singleton<ActivityModel>.Instance.PhoneChip = gcPhoneInit.phoneChip;
        ManagerMediator.SystemTimeManager.ServerTime = gcPhoneInit.serverTime;
        Singleton<ActivityModel>.Instance.LoadData();
        Singleton<LoginModel>.Instance.GotoLogin();
    }

    public static void SendPhoneSignMsg(int level)
    {
        new CGPhoneSign(level).SendMessage(5000);
    }
    public static void HandleMessage(GCPhoneSign gcPhoneSign)
    {
        // The reward is added before the reward window opens, and it is passed to the window as a
        // float.
        Singleton<ActivityModel>.Instance.AddItem(ItemType.PHONE_CHIP, gcPhoneSign.rewardNum);
        Singleton<ActivityModel>.Instance.phoneSignMs = gcPhoneSign.signMs;
        Singleton<ActivityModel>.Instance.phoneSignDay = gcPhoneSign.signDay;
        Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(
            new OpenUICommand.CommandParam
            {
                UIName = UIDefine.Name.BallGetSomethingSuccess,
                ShowParams = new object[] { ItemType.PHONE_CHIP, (float)gcPhoneSign.rewardNum }
            });
        // The refresh signal gets the sign day minus one, so signDay 3 dispatches 2.
        Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RefreshChipDailySignSignal.Dispatch(gcPhoneSign.signDay-1);
    }

    public static void SendPhoneDrawMsg(int level)
    {
        new CGPhoneDraw(level).SendMessage(5000);
    }
    public static void HandleMessage(GCPhoneDraw gcPhoneDraw)
    {
        // The draw count is incremented locally rather than copied from the response. The whole
        // response then goes to the turn signal after the model is saved.
        Singleton<ActivityModel>.Instance.phoneDrawCount++;
        Singleton<ActivityModel>.Instance.SetChouJiangNums();
        Singleton<ActivityModel>.Instance.SaveData();
        Singleton<ActivitySignalManager>.Instance.ViewSignalManager.StartChipTurnSignal.Dispatch(gcPhoneDraw);
    }
}
