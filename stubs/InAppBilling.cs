// In-app billing stand-in for the GSSAndroidInApp plug-in: there is no store here, so a purchase
// request is logged and answered unpaid. It never calls PurchaseSuccessful; only the store would.
using UnityEngine;

namespace GSSAndroidInApp {

	public interface IinAppPurchaseEvents {
		void PurchaseSuccessful (string SKU);
	}

	public class AndroidInAppPurchases {
		public static void PurchaseItem (string sku, IinAppPurchaseEvents listener) {
			Engine.Log("billing: PurchaseItem " + sku + ": not paid");
		}
	}
}
