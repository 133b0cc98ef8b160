// Stand-in for the analytics SDKs Countly, Apsalar and AdX: events are taken and dropped, nothing is sent.
using System.Collections.Generic;

public class CountlyEvent
{
	public string Key { get; set; }

	public Dictionary<string, string> Segmentation { get; set; }

	public int Count { get; set; }

	public double Sum { get; set; }
}

public class Countly
{
	static readonly Countly sInstance = new Countly();

	public static Countly Instance
	{
		get { return sInstance; }
	}

	public void PostEvent(CountlyEvent countlyEvent)
	{
	}
}

public class Apsalar
{
	public static void SendEvent(Dictionary<string, object> args, string eventName)
	{
	}
}

public class ADXAndroidPlugin
{
	public static void GetAdXConnectEventInstance(string eventName, string data, string currency)
	{
	}
}
