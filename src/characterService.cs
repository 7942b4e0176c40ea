/*
 * Holds static tables describing each character by array position and answers price, name,
 * ad-count and description lookups by case-insensitive name. Ownership lives in PlayerPrefs keys
 * "Owned-<name>" and "ValidTo-<name>" for permanent and timed unlocks, and in the bit mask
 * mainScript.userState.cb, which buyCharacter sets and refreshUserStateOwnedCharacters copies back
 * into PlayerPrefs. Times are DateTime.UtcNow.ToBinary() divided by 10000, treated as
 * milliseconds; only differences between such values are used, so every read and write must use
 * that same formula. GetRewardCharacters picks offers by unlock tier, with a per-character
 * cooldown kept across calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AlviTra;
using Outfit7.Sdk.NativeInterface;

public class characterService : MonoBehaviour
{
    /// <summary>
    /// Indexed by the same positions as characterNames, so both must stay in the same order.
    /// </summary>
    public Sprite[] characterImages;

    /// <summary>
    /// Parallel arrays: entry i here and in displayNames, characterDescriptions, characterPrices,
    /// adsToUnlock and coolDownCount all describe the same character, and i is also its bit in
    /// userState.cb, so inserting or reordering entries changes what saved bits mean.
    /// </summary>
    public static string[] characterNames = { "O7Lion", "O7Duck", "O7Robot", "O7Crab", "O7Burger", "O7Badger", "O7Car", "O7Bunny", "O7Drink", "O7Tank" };
    
    public static string[] displayNames = { "Lion", "Duck", "Robot", "Crab", "Hamburger", "Raccoon", "Sports car", "Bunny", "Drink", "Tank" };

    public static string[] characterDescriptions = { "Your loyal buddy for every day", "Your loyal buddy for every day", "Your loyal buddy for every day",
    "2X chance of coins", "3X chance of coins", "10% cheaper revive cost",
     "Better chance of perfect taps.", "20% cheaper revive cost", "40% cheaper revive cost","2X coins in the chest" };


    /// <summary>
    /// Diamond prices; buyCharacter subtracts these through DiamondsHandler.substractDiamonds.
    /// </summary>
    public static int[] characterPrices = { 0, 50, 200, 750, 2500, 1000, 3500, 1000, 3500, 8000};
    /// <summary>
    /// Chooses the reward tier in GetRewardCharacters: 1 is cheap, 2 is mid, 3 or 4 is expensive;
    /// the 0 for the first entry matches no tier, so that character is never offered.
    /// </summary>
    public static int[] adsToUnlock = { 0, 1, 1, 2, 3, 3, 3, 2, 3,4 };
    /// <summary>
    /// Starting at 99 puts every character past its cooldown on the first reward call; a pick
    /// resets an entry to 0. The values persist across calls for the life of the process.
    /// </summary>
    private static int[] coolDownCount =  { 99, 99, 99, 99, 99, 99, 99, 99, 99,99 };


    /// <summary>
    /// Falls back to index 0 when the saved character is neither owned nor within a timed unlock;
    /// the logged value is the one read before that reset.
    /// </summary>
    public static void setGameObjectCharacter()
    {

        int currentChar = PlayerPrefs.GetInt("currentChar", 0);

        if(!isCharacterValid(characterNames[currentChar]))
        {
            PlayerPrefs.SetInt("currentChar",0);
        }



        O7Logger.Log("AppLog - currentChar =" + currentChar);
    }

    /// <summary>
    /// An unknown name gives index -1, and the array access then throws.
    /// </summary>
    public Sprite getCharacterSpriteByName(string characterName)
    {
        return characterImages[getCharacterIndexByName(characterName)];
    }

    public Sprite getCharacterSpriteByIndex(int characterIndex)
    {
        return characterImages[characterIndex];
    }

    /// <summary>
    /// Both sides are lower-cased, so "o7lion" matches "O7Lion"; returns -1 when nothing matches,
    /// and a null name throws on ToLower.
    /// </summary>
    public static int getCharacterIndexByName(string name)
    {
        for(int i = 0; i < characterNames.Length; i++)
        {
            if(name.ToLower() == characterNames[i].ToLower())
            {
                return i;
                
            }
        }

        return -1;
    }

    /// <summary>
    /// Unknown names yield 0, the same value as the free first character.
    /// </summary>
    public static int getCharacterPriceByName(string name)
    {
        for (int i = 0; i < characterNames.Length; i++)
        {
            if (name.ToLower() == characterNames[i].ToLower())
            {
                return characterPrices[i];

            }
        }

        return 0;
    }
    public static int getCharacterAdPriceByName(string name)
    {
        for (int i = 0; i < characterNames.Length; i++)
        {
            if (name.ToLower() == characterNames[i].ToLower())
            {
                return adsToUnlock[i];

            }
        }

        return 0;
    }

    public static string getCharacterDisplayNameByName(string name)
    {
        for(int i = 0; i < characterNames.Length;i++ )
        {
            if(name.ToLower() == characterNames[i].ToLower())
            {
                return displayNames[i];
                    
            }
        }

        return string.Empty;
    }

    public static string getCharacterDescriptionByName(string name)
    {
        for(int i = 0; i < characterNames.Length; i++)
        {
            if(name.ToLower() == characterNames[i].ToLower())
            {
                return characterDescriptions[i];
                   
            }
        }

        return string.Empty;
    }




    /// <summary>
    /// The timestamp must be on the same scale as saveCharacterValidityData writes, so this is true
    /// while a timed unlock has time left.
    /// </summary>
    public static bool timestampInFuture(long timestamp)
    {

        long now = DateTime.UtcNow.ToBinary() / 10000;

        return (now < timestamp);



    }






    /// <summary>
    /// The first character is always valid, then a permanent "owned" marker counts. Otherwise a
    /// missing ValidTo key parses "0", which is in the past, so the result is false.
    /// </summary>
    public static bool isCharacterValid(string name)
    {
        if(name== characterNames[0] || PlayerPrefs.GetString("Owned-" + name, string.Empty) == "owned")
        {
            return true;
        }

        return timestampInFuture(long.Parse(PlayerPrefs.GetString("ValidTo-" + name, "0")));
    }



    /// <summary>
    /// Counts through isCharacterValid, so the first character and unexpired timed unlocks are
    /// included.
    /// </summary>
    public static int getNumberOfValidCharacters()
    {
        O7Logger.Log("AppLog - getNumberOfValidCharacters");
        int nrOfValidCharacters = 0;
        for (int i = 0; i < characterNames.Length;i++)
        {
            if (isCharacterValid(characterNames[i]))
            {
                nrOfValidCharacters++;
            }
        }

        return nrOfValidCharacters;
    }

    /// <summary>
    /// Example: 3,725,000 ms left gives time 3725 s, hours 1, 125 s remaining, minutes 2, seconds
    /// 5, so "01:02:05". Returns empty when expired or never set.
    /// </summary>
    public static string getCountdown(string name)
    {
        
        long validTo = long.Parse(PlayerPrefs.GetString("ValidTo-" + name, "0"));
        long now = DateTime.UtcNow.ToBinary() / 10000;


        if(validTo > now)
        {
            long time = (validTo - now) / 1000;
            int hours = (int)time / 3600;
            time -= hours * 60 * 60;
            int minutes = (int)time / 60;
            int seconds = (int)time - minutes * 60;

            return hours.ToString("00")+":"+ minutes.ToString("00") + ":" + seconds.ToString("00");
        }

        return string.Empty;

    }


    /// <summary>
    /// Returns the remaining fraction: OwnedFor hours times 3600 gives seconds, and the remaining
    /// milliseconds are divided by 1000. Example: 2 hours bought with 1 hour left gives 3600 / 7200
    /// = 0.5. It is 0 without an OwnedFor record or after expiry.
    /// </summary>
    public static float getCountdownProcent(string name)
    {
        long validTo = long.Parse(PlayerPrefs.GetString("ValidTo-" + name, "0"));
        long now = DateTime.UtcNow.ToBinary() / 10000;
        long fullTime = long.Parse(PlayerPrefs.GetString("OwnedFor-" + name, "0"))*60*60;

        if(fullTime <=0)
        {
            return 0;
        }
        if (validTo > now)
        {
            // The division is on longs before the float assignment, so fractional seconds are
            // dropped.
            float time = (validTo - now) / 1000;
            time = time / (float)fullTime;
            if(time > 100)
            {
                time = 100;
            }

            return time;
        }

        return 0;

    }

    /// <summary>
    /// 99999 is a sentinel above every price. Example: if only Crab (750) and Tank (8000) are
    /// unowned, the result is 750; if all are valid, it is 0.
    /// </summary>
    public static int getCheapestUnownedCharacterValue()
    {
        O7Logger.Log("AppLog - getCheapestUnownedCharacterValue");
        int cmpValue = 99999;
        for(int i = 0; i< characterNames.Length; i++)
        {
            if (!isCharacterValid(characterNames[i]) && cmpValue > characterPrices[i])
            {
                cmpValue = characterPrices[i];
            }
        }

        if(cmpValue == 99999)
        {
            return 0;
        }
        return cmpValue;

    }



    /// <summary>
    /// Ages every cooldown by one, drops valid characters, and buckets the rest by adsToUnlock.
    /// Each tier has a cooldown threshold: cheap above 2 on the homescreen or above 3 elsewhere,
    /// mid above 5, ads 3 above 8, ads 4 above 10. Returns 2 slots on the homescreen (cheap, mid)
    /// or 4 otherwise, adding one from the leftover cheap and mid characters and one expensive.
    /// Empty tiers leave null slots, and each pick resets its cooldown to 0.
    /// </summary>
    public static string[] GetRewardCharacters()
    {

        string rewardType = PlayerPrefs.GetString("rewardType");
        // Any other value, including the empty default, is treated as a non-homescreen call.
        bool homescreen = rewardType == "homescreen";

        O7Logger.Log("AppLog - GetRewardCharacters - homescreen=" + homescreen);

        for (int i = 0; i < characterNames.Length; i++)
        {
            // Runs before filtering, so owned and unpicked characters age too.
            coolDownCount[i]++;

        }



        List<bool> isCharacterValid = new List<bool>();
        for (int i = 0; i < characterNames.Length; i++)
        {
            isCharacterValid.Add(characterService.isCharacterValid(characterNames[i]));
        }

        List<string> cheapCharacters = new List<string>();
        List<string> midCharacters = new List<string>();
        List<string> expensiveCharacters = new List<string>();
        for (int i = 0; i < characterNames.Length; i++)
        {
            if(isCharacterValid[i])
            {
                continue;
            }
            // Example: a 1-ad character picked on one non-homescreen call goes 0, 1, 2, 3, 4 over
            // the next calls and is eligible again on the fourth call after, once it exceeds 3.
            if (adsToUnlock[i] == 1 && ( (homescreen && coolDownCount[i] > 2) || (!homescreen && coolDownCount[i] > 3 ) ))
            {
                cheapCharacters.Add(characterNames[i]);
                continue;
            }
            if (adsToUnlock[i] == 2 && coolDownCount[i] > 5)
            {
                midCharacters.Add(characterNames[i]);
                continue;
            }
            if ( (adsToUnlock[i] == 3 && coolDownCount[i] > 8) || (adsToUnlock[i] == 4 && coolDownCount[i] > 10))
            {
                expensiveCharacters.Add(characterNames[i]);
                continue;
            }
        }

        


        

        int nrOfChars;
        if (homescreen)
        {
            nrOfChars = 2;
        }
        else
        {
            nrOfChars = 4;
        }

        string[] ret = new string[nrOfChars];

        //cheap
        if (cheapCharacters.Count > 0)
        {
            // The upper bound of Random.Range(int, int) is exclusive, so every list index can be
            // drawn.
            int index = UnityEngine.Random.Range(0, cheapCharacters.Count);
            ret[0] = cheapCharacters[index];
            coolDownCount[characterService.getCharacterIndexByName(cheapCharacters[index])] = 0;
            // Removing the pick keeps slot 2 from offering the same character as slot 0.
            cheapCharacters.RemoveAt(index);
        }



        //mid
        if (midCharacters.Count > 0)
        {
            int index = UnityEngine.Random.Range(0, midCharacters.Count);
            ret[1] = midCharacters[index];
            coolDownCount[characterService.getCharacterIndexByName(midCharacters[index])] = 0;
            midCharacters.RemoveAt(index);
        }
            


        if (!homescreen)
        {
            
            // This is the same list object as cheapCharacters, not a copy, so AddRange also grows
            // cheapCharacters; it is not read again afterwards.
            List<string> notExpensiveCharacters = cheapCharacters;
            notExpensiveCharacters.AddRange(midCharacters);

            if(notExpensiveCharacters.Count > 0)
            {
                int index = UnityEngine.Random.Range(0, notExpensiveCharacters.Count);
                ret[2] = notExpensiveCharacters[index];
                coolDownCount[characterService.getCharacterIndexByName(notExpensiveCharacters[index])] = 0;
            }

            if (expensiveCharacters.Count > 0)
            {
                int index = UnityEngine.Random.Range(0, expensiveCharacters.Count);
                ret[3] = expensiveCharacters[index];
                coolDownCount[characterService.getCharacterIndexByName(expensiveCharacters[index])] = 0;
            }
            
        }

        
        
        return ret;
    
    }

    private static void saveCharacterValidityData(string charName, int validityInMs)
    {
        O7Logger.Log("AppLog - saveCharacterValidityData - charName=" + charName);
        O7Logger.Log("AppLog - saveCharacterValidityData - validityInMs=" + validityInMs);


        long now = DateTime.UtcNow.ToBinary() / 10000;
        // Replaces any earlier expiry rather than extending it.
        PlayerPrefs.SetString("ValidTo-" + charName, (now + validityInMs).ToString());
    }

    /// <summary>
    /// In order, it marks the character owned, sets its bit in cb, mirrors the mask to PlayerPrefs
    /// "characters", subtracts the price, and then asks the SDK to save the user state. The price
    /// is taken without checking the balance, so callers must ensure it is affordable.
    /// </summary>
    public static void buyCharacter(string charName)
    {
        O7Logger.Log("AppLog - buyCharacter - charName=" + charName);
        PlayerPrefs.SetString("Owned-" + charName, "owned");
        int charFlag = getCharFlag(charName);
        O7Logger.Log("AppLog - buyCharacter - charFlag=" + charFlag);
        mainScript.userState.cb = mainScript.userState.cb | charFlag;
        PlayerPrefs.SetInt("characters", mainScript.userState.cb);
        O7Logger.Log("AppLog - new userState.cb="+mainScript.userState.cb);
        DiamondsHandler.substractDiamonds(getCharacterPriceByName(charName));

        O7Logger.Log("AppLog - buyCharacter - SaveUserState() event");
        mainScript.O7VesselInterface.Application.SaveUserState(false);
    }

    /// <summary>
    /// True when the character's bit in cb is set, e.g. index 3 tests mask 8.
    /// </summary>
    public static bool checkIfCharSavedInUserstate(string charName)
    {
        int charFlag = getCharFlag(charName);
        return !((mainScript.userState.cb & charFlag) == 0);
    }
    public static bool checkIfCharIntSavedInUserstate(int charInt)
    {
        return !((mainScript.userState.cb & (1 << charInt)) == 0);
    }


    

    /// <summary>
    /// Adds an "Owned-" marker for each bit set in cb whose marker is missing, never removes a
    /// marker, always writes the mask to "characters", and returns whether any marker was added.
    /// </summary>
    public static bool refreshUserStateOwnedCharacters()
    {
        O7Logger.Log("AppLog - characterService - refreshUserStateOwnedCharacters");
        bool changeMade = false;
        for(int i = 0; i < characterNames.Length; i++) {

            if((mainScript.userState.cb & getCharFlagByInt(i)) != 0 && PlayerPrefs.GetString("Owned-" + characterNames[i], string.Empty) == string.Empty)
            {

                O7Logger.Log("AppLog - Add bought character - characterName=" + characterNames[i]);

                PlayerPrefs.SetString("Owned-" + characterNames[i], "owned");
                changeMade = true;
            }



        }
        PlayerPrefs.SetInt("characters", mainScript.userState.cb);

        return changeMade;
    }

    public static int getCharFlag(string charName)
    {

        int charIndex = getCharacterIndexByName(charName);
        return (1 << charIndex);
    }

    public static int getCharFlagByInt(int charInt)
    {

        return (1 << charInt);
    }

    /// <summary>
    /// OwnedFor keeps the hours for getCountdownProcent. The millisecond product is an int, so
    /// hours must stay below 597. Example: 2 hours gives 7,200,000 ms.
    /// </summary>
    public static void buyCharacterForHours(string charName, int hours)
    {
        PlayerPrefs.SetString("OwnedFor-" + charName, hours.ToString());
        O7Logger.Log("AppLog - buyCharacterForHours - charName=" + charName + ", hours =" + hours);
        int msValidFor = hours * 60 * 60 * 1000;
        saveCharacterValidityData(charName, msValidFor);
    }
}
