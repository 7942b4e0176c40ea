// Stand-in for the publisher's native SDK: only the members the game calls, written from its callers.

using System;
using System.IO;

namespace Outfit7.Sdk.NativeInterface
{
    public class NewsInterface
    {
        // A blank 1x1 PNG, the cross-promo image.
        private static readonly byte[] placeholderPng =
        {
            0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00, 0x00, 0x00, 0x0D, 0x49, 0x48, 0x44, 0x52,
            0x00, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x01, 0x08, 0x06, 0x00, 0x00, 0x00, 0x1F, 0x15, 0xC4,
            0x89, 0x00, 0x00, 0x00, 0x0B, 0x49, 0x44, 0x41, 0x54, 0x78, 0x9C, 0x63, 0x60, 0x00, 0x02, 0x00,
            0x00, 0x05, 0x00, 0x01, 0x7A, 0x5E, 0xAB, 0x3F, 0x00, 0x00, 0x00, 0x00, 0x49, 0x45, 0x4E, 0x44,
            0xAE, 0x42, 0x60, 0x82
        };

        private readonly NativeInterface native;

        internal NewsInterface(NativeInterface native)
        {
            this.native = native;
        }

        // Each handler hears once, on the frame after it subscribes, that the news image is ready.
        public event Action<string> OnManualNewsReady
        {
            add
            {
                native.NextFrame(delegate
                {
                    string path = NativeInterface.DataPath("news.png");
                    File.WriteAllBytes(path, placeholderPng);
                    value(path);
                });
            }
            remove
            {
            }
        }

        public void Show()
        {
            O7Logger.Log("SDK - News.Show");
        }
    }
}
