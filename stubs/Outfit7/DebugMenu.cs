// Stand-in for the publisher's native SDK: only the members the game calls, written from its callers.

using System;
using System.Collections.Generic;

namespace Outfit7.Util
{
    public static class DebugMenu
    {
        private static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();

        public static void AddDebugButton(string title, Action action)
        {
            buttons[title] = action;
        }

        // Presses the button with this title; false when there is none.
        public static bool Press(string title)
        {
            if (!buttons.TryGetValue(title, out Action action))
            {
                return false;
            }
            action();
            return true;
        }
    }
}
