// Stand-in for the publisher's native SDK: only the members the game calls, written from its callers.

namespace Outfit7.Sdk
{
    public class VesselPurchase
    {
        public string purchaseId;
        public string localisedPrice;
    }

    public class VesselPurchaseList
    {
        public VesselPurchase[] purchases;
    }
}
