/*
 * Lays a row of floor pieces 1, 2 or 4 tiles wide, each tile 0.3 units, to cover a given length,
 * starting at xPos and stepping left or right. It first splits the tile count into per-size
 * quotas, then loops: each pass picks a size at random whose quota is not used up and one of four
 * prefab variants through a random walk. Each spawned piece gets StartFalling settings whose delay
 * rises group by group, so the floor drops in batches. The last piece is stretched to cover the
 * leftover length.
 */
using Random = UnityEngine.Random;

using UnityEngine;

public class CreateNewFloorsTest : MonoBehaviour
{
    /// <summary>
    /// Prefabs used by createFloors: moj1x for one-tile pieces, moj2x for two-tile and moj4x for
    /// four-tile; within each size, roman 1, 2, 3, 4 picks x = 2, 4, 6, 8. Each prefab needs a
    /// StartFalling component and at least two children.
    /// </summary>
    public GameObject moj12Floor;
    public GameObject moj14Floor;
    public GameObject moj16Floor;
    public GameObject moj18Floor;
    public GameObject moj22Floor;
    public GameObject moj24Floor;
    public GameObject moj26Floor;
    public GameObject moj28Floor;
    public GameObject moj42Floor;
    public GameObject moj44Floor;
    public GameObject moj46Floor;
    public GameObject moj48Floor;
    public float floorLength;
    public float createdFloorLenght;
    /// <summary>
    /// Overwritten on every createFloors call with that call's tile total and per-size piece
    /// quotas.
    /// </summary>
    public int numberOfTiles;
    public int numberOf1floors;
    public int numberOf2floors;
    public int numberOf4floors;
    public int missingTiles;

    public void createFloors(float floorLength, float xPos, float zPos, bool fromLeft, float moveSpeed)
    {
        // Multiplying by 3.333333 is dividing by the 0.3 tile width, so floorLength 2.0 gives 6.67
        // and 6 whole tiles.
        float floorLengthInTiles = floorLength * 3.333333f;
        numberOfTiles = Mathf.FloorToInt(floorLengthInTiles);
        // About half the tiles go to four-tile pieces and about half of the rest to two-tile
        // pieces; single tiles take the remainder, so the quotas always sum to numberOfTiles. For
        // 20 tiles with both divisors at 2.0: 10/4 = 2 pieces (8 tiles), (12/2)/2 = 3 pieces (6
        // tiles), 20 - 8 - 6 = 6 singles.
        numberOf4floors = (int)(numberOfTiles / Random.Range(1.8f, 2.2f));
        numberOf4floors = numberOf4floors / 4;
        numberOf2floors = (int)((numberOfTiles - 4 * numberOf4floors) / Random.Range(1.8f, 2.2f));
        numberOf2floors = numberOf2floors / 2;
        numberOf1floors = numberOfTiles - 4 * numberOf4floors - 2 * numberOf2floors;
        int floorCounter = 0;
        int floor4Counter = 0;
        int floor2Counter = 0;
        int floor1Counter = 0;
        int floorCounterAfter = 0;

        float fallDelay = 7f;
        float tileLength = 0.3f;
        // The integer Random.Range excludes its upper bound, so the starting variant is 1, 2 or 3.
        int lastFloor = Random.Range(1, 4);
        while (floorCounter < numberOfTiles)
        {
            // Clamping 1 to 2 and 4 to 3 keeps the next pick, lastFloor-1 to lastFloor+1, within
            // 1..4; from 1 the next variant can be 1, 2 or 3.
            if (lastFloor == 1)
            {
                lastFloor = 2;
            }
            else if (lastFloor == 4)
            {
                lastFloor = 3;
            }
            int roman = Random.Range(lastFloor - 1, lastFloor + 2);
            lastFloor = roman;
            // Closes a falling group once it holds more pieces than a random 1.1 to 3 threshold,
            // which means 2 or 3 pieces. The delay then rises 0.3 per piece, so 7 becomes 7.9
            // after three. On the first pass the count is 0, so it only resets.
            if (floorCounter == 0 || floorCounterAfter > Random.Range(1.1f, 3f))
            {
                fallDelay = fallDelay + floorCounterAfter * tileLength;
                floorCounterAfter = 0;
            }
            // Below 8 requests a four-tile piece, 8 to 20 a two-tile piece, and 20 or more a
            // single tile. A request whose quota is full is re-rolled, unless both larger quotas
            // are full.
            float randNumber = Random.Range(1f, 30f);
            GameObject instantiateObject;
            if (randNumber < 8f && floor4Counter < numberOf4floors)
            {
                // Leftward builds move xPos before spawning and rightward builds after, so in both
                // directions a piece sits at the lower-x edge of its slot.
                if (fromLeft)
                {
                    xPos = xPos - tileLength * 4;
                }
                if (roman == 1)
                {
                    instantiateObject = Instantiate(moj42Floor, new Vector3(xPos, 0, zPos), Quaternion.identity);
                }
                else if (roman == 2)
                {
                    instantiateObject = Instantiate(moj44Floor, new Vector3(xPos, 0, zPos), Quaternion.identity);
                }
                else if (roman == 3)
                {
                    instantiateObject = Instantiate(moj46Floor, new Vector3(xPos, 0, zPos), Quaternion.identity);
                }
                else
                {
                    instantiateObject = Instantiate(moj48Floor, new Vector3(xPos, 0, zPos), Quaternion.identity);
                }

                if (!fromLeft)
                {
                    xPos = xPos + tileLength * 4;
                }
                floorCounterAfter = floorCounterAfter + 1;
                floor4Counter = floor4Counter + 1;
                floorCounter = floorCounter + 4;
            }
            else if (randNumber >= 8f && randNumber < 20f && floor2Counter < numberOf2floors)
            {
                if (fromLeft)
                {
                    xPos = xPos - tileLength * 2;
                }
                float randNumber2 = Random.Range(1f, 40f);
                if (roman == 1)
                {
                    instantiateObject = Instantiate(moj22Floor, new Vector3(xPos, 0, zPos), Quaternion.identity);
                }
                else if (roman == 2)
                {
                    instantiateObject = Instantiate(moj24Floor, new Vector3(xPos, 0, zPos), Quaternion.identity);
                }
                else if (roman == 3)
                {
                    instantiateObject = Instantiate(moj26Floor, new Vector3(xPos, 0, zPos), Quaternion.identity);
                }
                else
                {
                    instantiateObject = Instantiate(moj28Floor, new Vector3(xPos, 0, zPos), Quaternion.identity);
                }
                if (!fromLeft)
                {
                    xPos = xPos + tileLength * 2;
                }
                floorCounterAfter = floorCounterAfter + 1;
                floor2Counter = floor2Counter + 1;
                floorCounter = floorCounter + 2;
            }
            else if ((randNumber >= 20f && floor1Counter < numberOf1floors) || (floor2Counter == numberOf2floors && floor4Counter == numberOf4floors))
            {

                // Also taken whenever both larger quotas are used up, so the remaining tiles are
                // finished with single pieces.
                if (fromLeft)
                {
                    xPos = xPos - tileLength * 1f;
                }
                if (roman == 1)
                {
                    instantiateObject = Instantiate(moj12Floor, new Vector3(xPos, 0, zPos), Quaternion.identity);
                }
                else if (roman == 2)
                {
                    instantiateObject = Instantiate(moj14Floor, new Vector3(xPos, 0, zPos), Quaternion.identity);
                }
                else if (roman == 3)
                {
                    instantiateObject = Instantiate(moj16Floor, new Vector3(xPos, 0, zPos), Quaternion.identity);
                }
                else
                {
                    instantiateObject = Instantiate(moj18Floor, new Vector3(xPos, 0, zPos), Quaternion.identity);
                }
                if (!fromLeft)
                {
                    xPos = xPos + tileLength * 1f;
                }
                floorCounterAfter = floorCounterAfter + 1;
                floor1Counter = floor1Counter + 1;
                floorCounter = floorCounter + 1;
            }
            else
            {
                continue;
            }
            // Pieces in one group share this delay; without isClone, StartFalling leaves the piece
            // in place.
            instantiateObject.GetComponent<StartFalling>().timer = fallDelay;
            instantiateObject.GetComponent<StartFalling>().isClone = true;
            instantiateObject.GetComponent<StartFalling>().moveSpeed = Mathf.Abs(moveSpeed);
            instantiateObject.GetComponent<StartFalling>().floorZPoz = zPos;
            instantiateObject.tag = "solidFloor";
            // Quotas sum exactly, so this is the last piece: its first two children get the
            // leftover length under one tile added to their x scale and are shifted half of it
            // toward the build side. For floorLength 2.0, 6 tiles cover 1.8, leaving 0.2.
            if (floorCounter >= numberOfTiles)
            {
                float floorGap = floorLength - (numberOfTiles * tileLength);
                instantiateObject.transform.GetChild(0).GetComponent<Transform>().localScale = new Vector3(instantiateObject.transform.GetChild(0).GetComponent<Transform>().localScale.x + floorGap,
                    instantiateObject.transform.GetChild(0).GetComponent<Transform>().localScale.y, instantiateObject.transform.GetChild(0).GetComponent<Transform>().localScale.z);
                instantiateObject.transform.GetChild(1).GetComponent<Transform>().localScale = new Vector3(instantiateObject.transform.GetChild(1).GetComponent<Transform>().localScale.x + floorGap,
                    instantiateObject.transform.GetChild(1).GetComponent<Transform>().localScale.y, instantiateObject.transform.GetChild(1).GetComponent<Transform>().localScale.z);
                if (fromLeft)
                {
                    floorGap = floorGap * -1;
                }
                instantiateObject.transform.GetChild(0).GetComponent<Transform>().position = new Vector3(instantiateObject.transform.GetChild(0).GetComponent<Transform>().position.x + floorGap / 2,
                    instantiateObject.transform.GetChild(0).GetComponent<Transform>().position.y, instantiateObject.transform.GetChild(0).GetComponent<Transform>().position.z);
                instantiateObject.transform.GetChild(1).GetComponent<Transform>().position = new Vector3(instantiateObject.transform.GetChild(1).GetComponent<Transform>().position.x + floorGap / 2,
                    instantiateObject.transform.GetChild(1).GetComponent<Transform>().position.y, instantiateObject.transform.GetChild(1).GetComponent<Transform>().position.z);
            }

        }

    }

}
