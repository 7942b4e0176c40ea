/*
 * Each frame reads the page index from the ScrollSnapRect on this object and animates the
 * characters array so the character at that index slides down and grows while every other one
 * slides up and shrinks. Position moves 40 units and scale 0.05 per frame, so the animation speed
 * follows the frame rate. When the index differs from prevPage, SelectBtnScript on mainCamera gets
 * the new index and prevPage records it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollBigger : MonoBehaviour
{

    /// <summary>
    /// Shrinking stops once either scale axis is at or below 0.5, and growing stops once either
    /// axis is at or above 1.
    /// </summary>
    private float minSize = 0.5f;
    private float maxSize = 1f;
    /// <summary>
    /// Starting at -1 means the first Update never matches a real page index, so the page-change
    /// call always runs once at startup.
    /// </summary>
    public int prevPage = -1;
    public int currentPage;
    public GameObject[] characters;
    public GameObject mainCamera;

    private float[] characterX;
    private float transX, transY;
    void Start()
    {
        currentPage = GetComponent<ScrollSnapRect>()._currentPage;
        characterX = new float[characters.Length];
        for (int i = 0; i < characters.Length; i++)
        {
            characterX[i] = characters[i].GetComponent<RectTransform>().offsetMin.x;
        }

    }

    void Update()
    {
        currentPage = GetComponent<ScrollSnapRect>()._currentPage;
        for (int i = 0; i < characters.Length; i++)
        {
            transX = 0;
            transY = 0;
            if (i != currentPage)
            {
                // Stepping by 40 while below 150 means a character starting at y 0 passes 40, 80
                // and 120 and stops at 160.
                if (characters[i].GetComponent<RectTransform>().offsetMin.y < 150)
                {
                    transY = +40;
                }
            }
            else if (i == currentPage)
            {
                // The selected character steps down by 40 while above 0, so from 160 it passes
                // 120, 80 and 40 and stops at 0.
                if (characters[i].GetComponent<RectTransform>().offsetMin.y > 0)
                {
                    transY = -40;
                }
            }
            if (transX != 0 || transY != 0)
            {
                characters[i].GetComponent<RectTransform>().offsetMin = new Vector2(characters[i].GetComponent<RectTransform>().offsetMin.x + transX, characters[i].GetComponent<RectTransform>().offsetMin.y + transY);
            }
            if (i != currentPage && (characters[i].transform.localScale.x > minSize && characters[i].transform.localScale.y > minSize))
            {
                characters[i].transform.localScale -= new Vector3(0.05f, 0.05f, 0.05f);
            }
            else if (i == currentPage && (characters[i].transform.localScale.y < maxSize && characters[i].transform.localScale.x < maxSize))
            {
                characters[i].transform.localScale += new Vector3(0.05f, 0.05f, 0.05f);
            }
            // This check sits inside the loop, so it fires on the first character pass after a
            // change; with an empty characters array it never fires.
            if (prevPage != currentPage)
            {
                /*first selection tutorial removal*/
                mainCamera.GetComponent<SelectBtnScript>().updateItemsOnPageChanged(currentPage);

                prevPage = currentPage;
            }
        }
    }
}
