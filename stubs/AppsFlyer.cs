// Stand-in for the attribution plug-in: prints what it would send.
using UnityEngine;

public static class AppsFlyer {
	public static void setAppsFlyerKey(string key) {
		Debug.Log("AppsFlyer: key " + key);
	}

	public static void trackAppLaunch() {
		Debug.Log("AppsFlyer: app launch tracked");
	}
}
