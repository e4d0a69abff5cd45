/*
 * Polls input each frame. Tick dispatches OnEscapeSignal when Escape goes down, and GetPosition
 * reports the mouse position as the touch point.
 */
using com.bribevex.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 输入设备: 返回键信号, 当前触点位置
    /// </summary>
    public class InputDevice : UnitySingletonPersistent<InputDevice>
    {
        public readonly Signal OnEscapeSignal = new Signal();

        public void Tick(float deltaTimeInSecond)
        {
            // GetKeyDown is true only on the frame the key is pressed, so holding Escape fires the
            // signal once.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnEscapeSignal.Dispatch();
            }
        }

        public Vector2 GetPosition()
        {
            return Input.mousePosition;
        }
    }
}
