/*
 * Counts frames and unscaled time in Update. Once at least half a second has passed, it stores
 * frames divided by the elapsed time as FPS; for example, 31 frames in 0.52 s gives about 59.6.
 */
using UnityEngine;

/// <summary>
/// 帧率统计: 每半秒更新一次FPS, 显示在屏幕左上角
/// </summary>
public class WFPS : MonoBehaviour
{
    public static WFPS instance;

    public float FPS;

    private int _frames;
    private float _time;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        _frames++;
        _time += Time.unscaledDeltaTime;
        if (_time >= 0.5f)
        {
            FPS = _frames / _time;
            _frames = 0;
            _time = 0;
        }
    }

    void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 200, 30), "FPS: " + FPS.ToString("F1"));
    }
}
