// Stand-in for the publisher's native SDK: only the members the game calls, written from its callers.

using System;

namespace Outfit7.Sdk.NativeInterface
{
    // There is no store to ask: it knows no catalogue, and every buy fails unpaid.
    public class StoreInterface
    {
        private readonly NativeInterface native;

        public event Action<VesselPurchaseList> PurchasesReady;
        public event Action<VesselPurchase> HandleFailedPurchase;

        // Never raised: no buy is paid.
        public event Action<VesselPurchase> HandleSuccessfulPurchase
        {
            add
            {
            }
            remove
            {
            }
        }

        internal StoreInterface(NativeInterface native)
        {
            this.native = native;
        }

        internal void ListPurchases()
        {
            native.NextFrame(delegate { PurchasesReady?.Invoke(new VesselPurchaseList { purchases = new VesselPurchase[0] }); });
        }

        public void PerformBuy(string id)
        {
            native.NextFrame(delegate { HandleFailedPurchase?.Invoke(new VesselPurchase { purchaseId = id }); });
        }
    }
}
