/*
 * Gives each level its speed and size settings and starts play. Levels 1 to 50 come from fixed
 * tables. Higher levels come from createLevel, which rebuilds seeded arrays up to the wanted level
 * and keeps the last entry. getLevelData also records a new highest level in PlayerPrefs. Shared
 * static state carries values between the generation steps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level
{
    public int level;
    public float initialSpeed;
    public float finalSpeed;
    public int size;
    public Level(int levelNumber, float levelInitialSpeed, float levelFinalSpeed, int levelSize )
    {
        level = levelNumber;
        initialSpeed = levelInitialSpeed;
        finalSpeed = levelFinalSpeed;
        size = levelSize;
    }
}

public class LevelService : MonoBehaviour {
    
   
    /// <summary>
    /// The three tables run in parallel and are indexed by level number. Index 0 is a placeholder,
    /// so levels 1 to 50 are valid here.
    /// </summary>
    private static float[] levelInitialSpeed = new float[51] { 0, 2f, 3.1f, 3.5f, 4.5f, 5f, 4.5f, 5.5f, 6f, 6f, 6.5f, 6f, 6.5f, 6.6f, 6.0f, 6.5f, 7f, 7.5f, 8.5f, 7.5f,7f,6.7f,7.2f,7f,6.0f,7.5f,7.5f,7.0f,7.0f,8f,7.5f,7f,8f,6.0f,6.5f,7f,7f,5f,6.5f,8f,8f,7f,7f,7f,6.0f,6.0f,6.5f,7f,6.0f,7f,8.5f };
    private static float[] levelFinalSpeed = new float[51] { 0, 2.1f, 3.5f, 5f, 5.5f, 6f, 6.5f, 6f , 6.5f, 6.5f, 7f, 7f, 7.0f, 7.0f, 7.5f, 7.5f, 8f, 10f, 9f, 8f, 8.5f, 7.2f, 8f, 7.8f, 7.5f, 8f, 8f, 8f, 8.0f, 9f, 8.0f, 8f, 9f, 6.5f, 7.2f, 8f, 8.5f, 8f, 9f, 10f, 9f, 9f, 11f, 8f, 6.5f, 7.5f, 8f, 8f, 7f, 8.5f, 10f };
    private static int[] levelSize = new int[51] { 0,5,5,5,7,7,8,8,10,10,10,12,12,12,8,8,8,10,10,10,12,12,15,15,10,15,20,20,15,15,15,20,20,20,25,25,25,20,20,15,25,20,10,20,25,30,25,25,30,35,40};
    
    /// <summary>
    /// Working arrays of length startLevel, refilled on every createLevel call.
    /// </summary>
    private static int[] levelsSize;
    private static float[] levelStartSpeed;
    private static float[] levelSpeedIncrease;
    private static float levelEndSpeed ;

    public static int startLevel ;
    public static int MyLevelSize;
    public static float MyLevelStartSpeed;
    public static float MyLevelEndSpeed;
    /// <summary>
    /// Set to true only in getLevelData, when a level above the saved maximum is requested.
    /// </summary>
    public static bool newLevelReached = false;


    public void setLevel(int level)
    {
        GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundButton();

        // The choice is saved under currentLevel before the "play" scene replaces this one.
        PlayerPrefs.SetInt("currentLevel",level);
        SceneManager.LoadScene("play", LoadSceneMode.Single);
     }
    
    public static Level getLevelData(int level)
    {   
        // Requesting a level above the saved maxLevel raises it, so later levels unlock in the
        // grid.
        int maxLevel = PlayerPrefs.GetInt("maxLevel", 1);
        if (level > maxLevel)
        {
            PlayerPrefs.SetInt("maxLevel", level);
            mainScript.userState.l = level;
            newLevelReached = true;
            
        }

        // Level 50 still reads the tables (length 51); level 51 and above are generated.
        if (level >= levelSize.Length){
            return createLevel(level);
        }
        else
        {
            return new Level(level, levelInitialSpeed[level], levelFinalSpeed[level], levelSize[level]);
            
        }
            
    }
    public static Level createLevel(int wantedLevel)
    {
        // The arrays get length wanted+1, so the wanted level is their last index. Order matters:
        // the speed increase reads levelStartSpeed, and WriteLevels reads all three arrays.
        startLevel = wantedLevel +1;
        SetLevelSize();
        SetLevelStartSpeed();
        SetLevelSpeedIncrease();
        WriteLevels();
        return new Level(wantedLevel,MyLevelStartSpeed,MyLevelEndSpeed,MyLevelSize);
    }

    
    public static void SetLevelSize()
    {
        levelsSize = new int[startLevel];
        // Reseeding with a fixed value makes every call produce the same sequence, so a level
        // always gets the same size. Each call regenerates every entry below it as well.
        // Random.Range(1, 40) gives 1 to 39.
        Random.InitState(33);
        for (int i = 0; i < levelsSize.Length; i++)
        {

            levelsSize[i] = Random.Range(1, 40);
            if (levelsSize[i] > (i + 5))
            { levelsSize[i] += Random.Range(-20, 0); }

            if (levelsSize[i] < i - Random.Range(40, 80))
            { levelsSize[i] -= Random.Range(60, 110); }

            if (levelsSize[i] > (i + 5))
            { levelsSize[i] += Random.Range(-20, 0); }

            if (levelsSize[i] < i / 2)

            { levelsSize[i] += Random.Range(i / 4, i / 2); }


            if (levelsSize[i] < 0)
            { levelsSize[i] = Random.Range(10, 20); }


            // Caps size near the index: for i = 3, a value of 20 becomes 8 to 12.
            if (levelsSize[i] > i + 5)
            { levelsSize[i] = i + Random.Range(5, 10); }

            if (levelsSize[i] > 60)
            { levelsSize[i] = Random.Range(40, 60); }

            if (i > 100 && levelsSize[i] < 10)
            { levelsSize[i] += Random.Range(10, 55); }
        }
    }
 
    public static void SetLevelStartSpeed()

    {
        levelStartSpeed = new float[startLevel];
        Random.InitState(82);
        for (int i = 0; i < levelStartSpeed.Length; i++)
        {
            levelStartSpeed[i] = Random.Range(3.5f, 10f);
            // i / 100 is integer division, so this adds 1 per hundred levels; for i = 250 it adds
            // 2.
            levelStartSpeed[i] += i / 100;
        }
    }
    
    public static void SetLevelSpeedIncrease()
    {
        levelSpeedIncrease = new float[startLevel];
        Random.InitState(14);
        for (int i = 0; i < levelSpeedIncrease.Length; i++)
        {

            // The int overload gives whole numbers from 1 to 9.
            levelSpeedIncrease[i] = Random.Range(1, 10);
            levelSpeedIncrease[i] += i / 100;

            // If the increase exceeds twice the start speed, it becomes the start speed plus 0 or
            // 1.
            if (levelSpeedIncrease[i] > levelStartSpeed[i] * 2)
            {
                levelSpeedIncrease[i] = levelStartSpeed[i] + Random.Range(0, 2);
                
            }
        }
    }

    /// <summary>
    /// Only the final index is kept, so the MyLevel values describe level startLevel-1, the wanted
    /// level. End speed is the start speed plus the increase.
    /// </summary>
    public static void WriteLevels()
    {
        

        for (int i = 0; i < levelsSize.Length; i++)
        {
            levelEndSpeed = levelStartSpeed[i] + levelSpeedIncrease[i];
            
            if (i == levelsSize.Length - 1)
            {
                MyLevelSize = levelsSize[i];
                MyLevelStartSpeed = levelStartSpeed[i];
                MyLevelEndSpeed = levelEndSpeed;
            }

        }
    }

    

}
