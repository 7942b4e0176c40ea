// Stand-in for the publisher's native SDK: only the members the game calls, written from its callers.

using System;

namespace Outfit7.Sdk.NativeInterface
{
    public enum O7LogType
    {
        Debug,
        Warn,
        Warning
    }

    public static class O7Logger
    {
        public static void Log(string message, O7LogType type = O7LogType.Debug)
        {
            Console.Error.WriteLine(message);
        }
    }
}
