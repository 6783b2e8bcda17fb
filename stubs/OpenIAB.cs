// Stand-in for the in-app store plug-in: a purchase always answers unpaid. Only a test's own call to
// OpenIABEventManager.ReportPaidPurchase reports a paid one.
using UnityEngine;

public class OpenIABTest : MonoBehaviour {
	public void purchaseRemoveAdds() {
		print("Store: remove ads not paid");
	}
}

public static class OpenIABEventManager {
	public static event System.Action<int> uiCallBack;

	public static void ReportPaidPurchase(int id) {
		uiCallBack?.Invoke(id);
	}
}
