/*
 * Extends UserState with three fields; cb holds one bit per character index.
 */
using Outfit7.Sdk;







public class TcUserState : UserState {
    
    public bool af;
    public int cb;         // characters
    public int dm;          // diamonds
    

   
}
