// Stand-in for the publisher's native SDK: only the members the game calls, written from its callers.

using System;
using System.IO;
using UnityEngine;

namespace Outfit7.Sdk.NativeInterface
{
    public class ApplicationInterface
    {
        internal const string UserStateFile = "userstate.json";
        private const string SwitchesFile = "settings.json";

        private readonly NativeInterface native;
        private readonly UserState userState;
        private readonly Switches switches = new Switches();

        // The SDK's own settings switches, which its settings screen changes; kept in the data folder.
        public bool MusicEnabled
        {
            get => switches.music;
            set
            {
                switches.music = value;
                SaveSwitches();
            }
        }

        public bool SfxEnabled
        {
            get => switches.sfx;
            set
            {
                switches.sfx = value;
                SaveSwitches();
            }
        }

        public event Action OnSettingsMenuClosed;

        internal ApplicationInterface(NativeInterface native, UserState userState)
        {
            this.native = native;
            this.userState = userState;
            string path = NativeInterface.DataPath(SwitchesFile);
            if (File.Exists(path))
            {
                JsonUtility.FromJsonOverwrite(File.ReadAllText(path), switches);
            }
        }

        private void SaveSwitches()
        {
            File.WriteAllText(NativeInterface.DataPath(SwitchesFile), JsonUtility.ToJson(switches));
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

        // Empty, as on a screen with no cut-out.
        public string GetDisplayObstructionsInfoInPixels()
        {
            return string.Empty;
        }

        private class Switches
        {
            public bool music = true;
            public bool sfx = true;
        }
    }
}
