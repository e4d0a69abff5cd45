/*
 * The coroutine writes one log line and ends on its first step, so a caller waiting on it goes on
 * without any channel data.
 */
using System.Collections;
using com.bribevex.Common;

namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// 渠道SDK的全局接口: 注册登录前先向渠道取绑定数据(本包没有接入渠道账号, 直接完成)
    /// </summary>
    public static class ChannelSDKInterfaceGlobal
    {
        public static IEnumerator EvmeRioGetData()
        {
            LogManager.Log("EvmeRioGetData: no channel account SDK");
            yield break;
        }
    }
}
