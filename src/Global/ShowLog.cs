/*
 * While enabled, subscribes to Unity's log event, keeps the newest 20 messages tagged with their
 * log type, and draws them as one label in the upper half of the screen.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 日志显示: 开启时收集并在屏幕上显示最近的日志行
/// </summary>
public class ShowLog : MonoBehaviour
{
    private const int MaxLines = 20;

    private readonly List<string> _lines = new List<string>();

    void OnEnable()
    {
        Application.logMessageReceived += OnLog;
    }

    void OnDisable()
    {
        Application.logMessageReceived -= OnLog;
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        _lines.Add("[" + type + "] " + condition);
        // When the 21st line arrives, the oldest is removed.
        if (_lines.Count > MaxLines)
        {
            _lines.RemoveAt(0);
        }
    }

    void OnGUI()
    {
        GUI.Label(new Rect(10, 40, Screen.width - 20, Screen.height / 2f), string.Join("\n", _lines));
    }
}
