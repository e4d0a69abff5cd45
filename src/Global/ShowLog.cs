using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 日志显示: 开启时收集最近的日志行
/// </summary>
public class ShowLog : MonoBehaviour
{
    private const int MaxLines = 20;

    public readonly List<string> Lines = new List<string>();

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
        Lines.Add("[" + type + "] " + condition);
        if (Lines.Count > MaxLines)
        {
            Lines.RemoveAt(0);
        }
    }
}
