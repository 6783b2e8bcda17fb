// Stand-in for the analytics plug-in: prints what it would send.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public void StartSession() {
		print("Analytics: session started");
	}

	public void LogScreen(string title) {
		print("Analytics: screen " + title);
	}
}
