using UnityEngine;

/// <summary>
/// Game analytics. The analytics service is not part of this build, so each event is written to
/// the log instead of being sent.
/// </summary>
public class GAManager : SingeltonBase<GAManager>
{
	/// <summary>
	/// A design event: a colon-separated id such as "MainMenu:Play".
	/// </summary>
	public void LogDesignEvent(string eventId)
	{
		Debug.Log("GA design event: " + eventId);
	}

	/// <summary>
	/// A resource event: currency spent (sink) or gained (source).
	/// </summary>
	public void LogResourceEvent(bool isSink, string currency, int amount, string itemType, string itemId)
	{
		Debug.Log("GA resource event: " + (isSink ? "Sink" : "Source") + ":" + currency + ":" + amount + ":" + itemType + ":" + itemId);
	}
}
