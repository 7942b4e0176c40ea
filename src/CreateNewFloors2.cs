/*
 * Holds inspector-set floor prefabs, counters and three parallel tables describing floor pieces;
 * Start and Update have empty bodies.
 */
using UnityEngine;

public class CreateNewFloors2 : MonoBehaviour {

    public GameObject moj12Floor,moj13Floor,moj14Floor,moj16Floor,moj22Floor,moj23Floor,moj24Floor,moj25Floor,moj42Floor,moj43Floor,moj44Floor;
    public float floorLength;
    public float createdFloorLenght = 0;
    public int numberOfTiles;
    public int numberOf1floors;
    public int numberOf2floors;
    public int numberOf4floors;
    public int missingTiles;
    /// <summary>
    /// The name, width and height arrays share one index: index 7 is "P2-2", width 0.2, height 0.2.
    /// Widths come in groups of six, and heights repeat in each group.
    /// </summary>
    public string[] floorObjects = { "P1-1", "P1-2", "P1-4", "P1-8", "P1-12", "P1-20", "P2-1", "P2-2", "P2-4", "P2-8", "P2-12", "P2-20", "P4-1", "P4-2", "P4-4", "P4-8", "P4-12", "P4-20" };
    public float[] floorObjectsWidth = { 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.4f, 0.4f, 0.4f, 0.4f, 0.4f, 0.4f };
    public float[] floorObjectsHeight = { 0.1f, 0.2f, 0.4f, 0.8f, 1.2f, 2.0f, 0.1f, 0.2f, 0.4f, 0.8f, 1.2f, 2.0f, 0.1f, 0.2f, 0.4f, 0.8f, 1.2f, 2.0f };
    public FloorObject[] floorObject ;


    void Start () {
	}
	void Update () {
        
    }

    /// <summary>
    /// Stores whole-number width and height, unlike the float tables above.
    /// </summary>
    public class FloorObject
    {
        public int width;
        public int height;
    }

}
