/*
 * While enabled, watches the scroll view and asks the grid's createBtns for more buttons whenever
 * the vertical position falls below 0.2.
 */
using UnityEngine;
using UnityEngine.UI;

public class instantiateBtns : MonoBehaviour {


    public GameObject levelsGrid;
    public ScrollRect scrollRect;

    private void OnEnable()
    {
        scrollRect.onValueChanged.AddListener(scrollRectCallBack);
    }

    void scrollRectCallBack(Vector2 value)
    {
        // Normalized y runs from 1 at the top to 0 at the bottom. The callback fires on every
        // scroll change; createBtns decides whether anything is added.
        if (value.y < .2f )
        {
            levelsGrid.GetComponent<createBtns>().instantiateNewLevelButtons();
        }
       
    }

    private void OnDisable()
    {
        scrollRect.onValueChanged.RemoveListener(scrollRectCallBack);
    }



}
