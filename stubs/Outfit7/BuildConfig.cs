// Stand-in for the publisher's native SDK: only the members the game calls, written from its callers.

namespace Outfit7.Util
{
    public static class BuildConfig
    {
        // A development build: the game's debug menu and debug buttons exist.
        public static bool IsProdOrDevel => true;
    }
}
