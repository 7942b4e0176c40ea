// Stand-in for the publisher's native SDK: only the members the game calls, written from its callers.

using System;

namespace Outfit7.Sdk.NativeInterface
{
    // There is no store to ask: the packs come without a price and every buy fails unpaid.
    public class StoreInterface
    {
        private static readonly string[] coinPacks =
        {
            "com.dalderix.path.hopper.1000.coins",
            "com.dalderix.path.hopper.2500.coins",
            "com.dalderix.path.hopper.8000.coins"
        };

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
            VesselPurchase[] purchases = new VesselPurchase[coinPacks.Length];
            for (int i = 0; i < coinPacks.Length; i++)
            {
                purchases[i] = new VesselPurchase { purchaseId = coinPacks[i] };
            }
            native.NextFrame(delegate { PurchasesReady?.Invoke(new VesselPurchaseList { purchases = purchases }); });
        }

        public void PerformBuy(string id)
        {
            native.NextFrame(delegate { HandleFailedPurchase?.Invoke(new VesselPurchase { purchaseId = id }); });
        }
    }
}
