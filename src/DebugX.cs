using UnityEngine;

/// <summary>
/// Game logging, forwarded to Debug. The context object is accepted as Debug takes it and not used.
/// </summary>
public static class DebugX
{
	public static void Log(object message, Object context = null)
	{
		Debug.Log(message);
	}

	public static void Warning(object message, Object context = null)
	{
		Debug.LogWarning(message);
	}

	public static void Error(object message, Object context = null)
	{
		Debug.LogError(message);
	}
}
