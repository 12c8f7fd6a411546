// Stand-in for the analytics service (GameAnalytics manager): records and logs each design event, nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public class GAManager : SingeltonBase<GAManager>
{
	public List<string> events = new List<string>();

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void LogDesignEvent(string eventName)
	{
		events.Add(eventName);
		Debug.Log("GA: " + eventName);
	}
}
