// Stand-in for the publisher's native SDK: only the members the game calls, written from its callers.

using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Outfit7.Sdk.NativeInterface
{
    // The game's way into the SDK. Its answers come "on the next frame": they wait in a queue that
    // Update, called by the engine each frame, runs.
    public class NativeInterface : MonoBehaviour
    {
        private List<Action> queued = new List<Action>();

        public ApplicationInterface Application { get; private set; }
        public VideoInterface Video { get; private set; }
        public StoreInterface Store { get; private set; }
        public BannerInterface Banner { get; private set; }
        public NewsInterface News { get; private set; }

        internal static string DataPath(string fileName)
        {
            Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
            return Path.Combine(UnityEngine.Application.persistentDataPath, fileName);
        }

        public static NativeInterface Create(UserState userState, Action onUserStateChanged)
        {
            NativeInterface native = new GameObject("NativeInterface").AddComponent<NativeInterface>();
            native.Application = new ApplicationInterface(native, userState);
            native.Video = new VideoInterface(native);
            native.Store = new StoreInterface(native);
            native.Banner = new BannerInterface();
            native.News = new NewsInterface(native);

            // The cloud restore, on a new install only (the stand-in's first start in this data folder):
            // a user state saved there comes back on the next frame.
            string installed = DataPath("installed");
            string path = DataPath(ApplicationInterface.UserStateFile);
            if (!File.Exists(installed))
            {
                File.WriteAllText(installed, string.Empty);
                if (File.Exists(path))
                {
                    string json = File.ReadAllText(path);
                    native.NextFrame(delegate
                    {
                        JsonUtility.FromJsonOverwrite(json, userState);
                        onUserStateChanged();
                    });
                }
            }
            native.Store.ListPurchases();
            return native;
        }

        internal void NextFrame(Action action)
        {
            queued.Add(action);
        }

        private void Update()
        {
            List<Action> now = queued;
            queued = new List<Action>();
            foreach (Action action in now)
            {
                action();
            }
        }

        public static class SplashScreen
        {
            public static void SetProgress(int percent)
            {
            }

            public static void Hide()
            {
            }
        }
    }
}
