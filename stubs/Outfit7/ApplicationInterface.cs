// Stand-in for the publisher's native SDK: only the members the game calls, written from its callers.

using System;
using System.IO;
using UnityEngine;

namespace Outfit7.Sdk.NativeInterface
{
    public class ApplicationInterface
    {
        internal const string UserStateFile = "userstate.json";

        private readonly NativeInterface native;
        private readonly UserState userState;

        // The SDK's own settings switches, which its settings menu changes.
        public bool MusicEnabled { get; set; } = true;
        public bool SfxEnabled { get; set; } = true;

        // Empty, as on a screen with no cut-out.
        public string DisplayObstructionsInfo { get; set; } = string.Empty;

        public event Action OnSettingsMenuClosed;

        internal ApplicationInterface(NativeInterface native, UserState userState)
        {
            this.native = native;
            this.userState = userState;
        }

        public void SaveUserState(bool important)
        {
            File.WriteAllText(NativeInterface.DataPath(UserStateFile), JsonUtility.ToJson(userState));
        }

        public bool GetMusicEnabled()
        {
            return MusicEnabled;
        }

        public bool GetSfxEnabled()
        {
            return SfxEnabled;
        }

        // The settings menu opens and is closed again.
        public void ShowSettings()
        {
            native.NextFrame(delegate { OnSettingsMenuClosed?.Invoke(); });
        }

        public bool IsAgeGatePassed()
        {
            return true;
        }

        public void ShowLeaderboard()
        {
            O7Logger.Log("SDK - ShowLeaderboard");
        }

        public void OnGameplayEnded(long score)
        {
            O7Logger.Log("SDK - OnGameplayEnded score=" + score);
        }

        public string GetDisplayObstructionsInfoInPixels()
        {
            return DisplayObstructionsInfo;
        }
    }
}
