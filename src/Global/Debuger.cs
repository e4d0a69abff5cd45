using UnityEngine;
using System;
using com.bribevex.Common;

/// <summary>
/// 错误检测包装类
/// </summary>
public class Debuger
{
	/// <summary>
	/// Returns true for a non-null object. On null it logs the given message, or a default, and
	/// returns false without throwing, unlike Assert.
	/// </summary>
	public static bool Check(object obj, string formatStr = null, params object[] args)
	{
		if (null != obj)
			return true;

		if (string.IsNullOrEmpty(formatStr))
			formatStr = "[Check Null] Failed!";
		LogManager.LogError("[!!!]" + formatStr, args);
		return false;
	}

	/// <summary>
	/// Assert the specified result.
	/// </summary>
	/// <param name="result">If set to <c>true</c> result.</param>
	public static void Assert(bool result)
	{
		Assert(result, string.Empty);
	}

	/// <summary>
	/// Assert the specified result, msg and args.
	/// </summary>
	/// <param name="result">If set to <c>true</c> result.</param>
	/// <param name="msg">Message.</param>
	/// <param name="args">Arguments.</param>
	public static void Assert(bool result, string msg, params object[] args)
	{
		if (result)
			return;

		// msg is formatted with args only when it is not empty. If msg names more placeholders
		// than args holds, string.Format throws a FormatException before anything is logged.
		string strMsg = string.IsNullOrEmpty(msg) ?
			"Assert Failed! " : StringUtils.LinkText("Assert Failed! " ,string.Format(msg, args));

		LogManager.LogError(strMsg);
		throw new System.Exception(strMsg);
	}

	/// <summary>
	/// Assert the specified result.
	/// </summary>
	/// <param name="result">Result.</param>
	public static void Assert(int result)
	{
		// Only zero fails. Any other value passes, including negatives.
		Assert(result != 0);
	}

	public static void Assert(long result)
	{
		Assert(result != 0);
	}

	public static void Assert(object obj)
	{
		Assert(obj != null);
	}
}
