// Stand-in for the publisher's native SDK: only the members the game calls, written from its callers.

namespace Outfit7.Sdk
{
    // The state the SDK saves for the game; TcUserState adds the game's own fields.
    public class UserState
    {
        public int l;   // level
        public int hS;  // high score
    }
}
