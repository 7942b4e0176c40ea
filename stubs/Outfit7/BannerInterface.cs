// Stand-in for the publisher's native SDK: only the members the game calls, written from its callers.

namespace Outfit7.Sdk.NativeInterface
{
    public class BannerInterface
    {
        public int GetBannerHeightPx()
        {
            return 150;
        }

        public void Hide()
        {
        }
    }
}
