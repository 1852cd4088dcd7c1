/*
 * Routes every Unity log message by type while one persistent instance exists, forwarding
 * exceptions with their stack trace to ZendeNex.ReportCrash.
 */
using UnityEngine;

/// <summary>
/// Log router.
/// </summary>
public class LogRouter : MonoBehaviour
{
	private static LogRouter Instance { get; set; }

	private void Awake()
	{
		// A later copy destroys its own GameObject, so only the first instance stays and survives
		// scene loads.
		if (Instance != null)
		{
			DestroyImmediate(gameObject);
			return;
		}

		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	private void OnEnable()
	{
		// Subscribing and unsubscribing are paired with enable and disable, so a disabled or
		// destroyed router gets no callbacks.
		Application.logMessageReceived += OnLog;
	}

	private void OnDisable()
	{
		Application.logMessageReceived -= OnLog;
	}

	private void OnLog(string condition, string stackTrace, LogType type)
	{
		// Only LogType.Exception leads to further work; the other handlers have empty bodies.
		switch (type)
		{
            case LogType.Assert:
				LogAssertion(condition, stackTrace);
				break;
            case LogType.Error:
				LogError(condition, stackTrace);
				break;
            case LogType.Exception:
				LogException(condition, stackTrace);
				break;
            case LogType.Warning:
				LogWarning(condition, stackTrace);
				break;
            case LogType.Log:
				LogMessage(condition, stackTrace);
				break;
        }
	}

	private void LogAssertion(string condition, string stackTrace)
	{
	}

	private void LogException(string condition, string stackTrace)
	{
		ZendeNex.ReportCrash(condition, stackTrace);
	}

	private void LogError(string condition, string stackTrace)
	{
	}

	private void LogWarning(string condition, string stackTrace)
	{
	}

	private void LogMessage(string condition, string stackTrace)
	{
	}
}
