/*
 * Sets up the connection-failure box when shown. It blurs a screenshot onto the Quit image and
 * sets the confirm caption and action from the show parameters. It then shows one of two content
 * blocks, depending on whether the login screen is up.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.UI
{
    public class MessageBoxConnectionUIView : UIBaseUIView
    {
        [AutoUIInject()]
        public Image Quit;
        
        [AutoUIInject("Panel/Confirm")]
        public EventTriggerListener Confirm;
        
        [AutoUIInject("Panel/Confirm/Text")]
        public Text ConfirmContent;
        
        [AutoUIInject("Panel/Content")]
        public GameObject Content;

        [AutoUIInject("Panel/Content1")] 
        public GameObject Content1;
        
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // The blur runs before the parameter check, so it happens even when no parameters were
            // passed.
            ImageHelper.SetBlurScreenShot(Quit, RectTransform);

            OpenMessageBoxCommand.CommandParam openParam = ShowParams.GetParam<OpenMessageBoxCommand.CommandParam>();
            if (openParam == null) return;

            
            ConfirmContent.text = openParam.ConfirmString;
            
            Confirm.OnClickDelegate = (go, data) =>
            {
                openParam.ConfirmAction();
            };

            // Login counts only when the Login UI is active and CreateHuman is not; in that case
            // Content1 is shown and Content is hidden, otherwise the reverse. For example, with
            // CreateHuman open over Login, Content shows.
            var isLogin = Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.Login) &&
                          !Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.CreateHuman);
            GameObjectHelper.SetActiveSilent(Content, !isLogin);
            GameObjectHelper.SetActiveSilent(Content1, isLogin);
        }
    }
}
