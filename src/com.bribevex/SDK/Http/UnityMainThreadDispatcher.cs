using UnityEngine;

namespace com.bribevex.SDK.Http
{
    // 主线程上的宿主对象: NetworkManager 的请求协程在它上面运行 (经 SingletonMonoBehaviour 创建)
    public class UnityMainThreadDispatcher : MonoBehaviour
    {
    }
}
