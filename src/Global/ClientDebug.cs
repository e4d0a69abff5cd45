/*
 * Switches the ShowLog, DebugSetting and WFPS components on this object on or off together. Awake
 * adds all three and starts them enabled only in a development build. While the client config
 * allows debugging, Update watches for a repeated two-touch gesture that flips that state.
 * SetDebugActive enables the components only when both the config flag and the requested state are
 * true.
 */
using UnityEngine;

public class ClientDebug : MonoBehaviour
{
	bool _debugDisplayState;
	/// <summary>
	/// 点击次数
	/// </summary>
	private int _clickCount;
	/// <summary>
	/// 点击开始时间
	/// </summary>
	private float _startTime;

	public void SetDebugActive(bool bActive)
	{
		// The config flag overrides the argument, so with debugging disabled in config the
		// components always end up disabled.
		bool isActive = ManagerMediator.ConfigManager.ClientConfig.IsEnableDebug && bActive;
		DebugSetting showDebug = gameObject.GetComponent<DebugSetting>();
		ShowLog showLog = gameObject.GetComponent<ShowLog>();
		WFPS wfps = gameObject.GetComponent<WFPS>();

		if (showDebug != null)
		{
			showDebug.enabled = isActive;
		}
		if (showLog != null)
		{
			showLog.enabled = isActive;
		}
		if (wfps != null)
		{
			wfps.enabled = isActive;
		}
	}

	void Awake()
	{
		_debugDisplayState = UnityEngine.Debug.isDebugBuild;

		gameObject.AddComponent<ShowLog>();
		gameObject.AddComponent<DebugSetting>();
        gameObject.AddComponent<WFPS>();
		SetDebugActive(_debugDisplayState);
	}

	/// <summary>
	/// Update is called every frame, if the MonoBehaviour is enabled.
	/// </summary>
	void Update()
	{
		if (ManagerMediator.ConfigManager.ClientConfig.IsEnableDebug)
		{
			ContinueClick();
		}
	}

	/// <summary>
	/// ContinueClick 连续点击
	/// </summary>
	private void ContinueClick()
	{
		// A click counts only in a frame with exactly two touches and a mouse-button-0 release.
		if (2 != UnityEngine.Input.touchCount)
			return;

		if (!UnityEngine.Input.GetMouseButtonUp(0))
		{
			return;
		}

		if (0 == _clickCount)
		{
			_startTime = Time.realtimeSinceStartup;
		}

		if (10 <= _clickCount)
		{
			_startTime = 0;
			_clickCount = 0;
			_debugDisplayState = !_debugDisplayState;
			SetDebugActive(_debugDisplayState);
		}

		// Counting continues only within 4 seconds of the first counted release. For example, ten
		// releases inside that window bring the count to 10. The next release then toggles the
		// state, and because _startTime was just zeroed the count restarts at 0. A release after
		// the window also resets the count to 0.
		if (0 < _startTime && Time.realtimeSinceStartup <= _startTime + 4)
		{
			_clickCount++;
		}
		else
		{
			_clickCount = 0;
		}

	}
}
