// Stand-in for the Fuel local push-notification service: records each requested notification and logs it, nothing is scheduled on a device.
using System.Collections.Generic;
using UnityEngine;

public class FuelPushServiceHandler : MonoBehaviour
{
	public List<int> requests = new List<int>();

	public void AppExit(int ms)
	{
		requests.Add(ms);
		Debug.Log("FuelPush: notification in " + ms + " ms");
	}
}
