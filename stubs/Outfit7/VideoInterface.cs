// Stand-in for the publisher's native SDK: only the members the game calls, written from its callers.

using System;

namespace Outfit7.Sdk.NativeInterface
{
    public class VideoInterface
    {
        private readonly NativeInterface native;

        public event Action<bool> OnRewardedVideoClosed;

        internal VideoInterface(NativeInterface native)
        {
            this.native = native;
        }

        // Whether a rewarded video has loaded; one has unless the network lets none through.
        public bool RewardedVideoLoaded { get; set; } = true;

        public bool IsRewardedVideoLoaded()
        {
            return RewardedVideoLoaded;
        }

        // The video plays and closes with its reward.
        public void ShowRewardedVideo(string placement)
        {
            native.NextFrame(delegate { OnRewardedVideoClosed?.Invoke(true); });
        }
    }
}
