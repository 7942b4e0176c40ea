/*
 * Opens and closes the levels panel as a pause overlay: PauseGame plays the panel animation,
 * freezes time, refreshes the level grid and switches the game state, while UnpauseGame or the
 * Escape key reverses these steps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class toggleLevels : MonoBehaviour
{
    public GameObject panelLevels;
    public GameObject levelsGrid;

    Animator anim;

    bool isPaused;

    void Start()
    {
        // timeScale is global and persists across scene loads, so resetting it here keeps a paused
        // value of 0 from carrying over.
        Time.timeScale = 1.0f;
        anim = panelLevels.GetComponent<Animator>();
        // The panel does not animate until the first PauseGame enables the Animator.
        anim.enabled = false;
    }

    public void Update()
    {
        //esc beendet die pause
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (isPaused)
            {
                UnpauseGame();
            }
        }
    }
    public void PauseGame()
    {
        anim.enabled = true;
        anim.Play("levelsMenuToggle");
        isPaused = true;
        // Input is still read at timeScale 0, so Escape can unpause even while time is frozen.
        Time.timeScale = 0;
        levelsGrid.GetComponent<levelsGrid>().RefreshLevels();

        GetComponent<mainScript>().ToggleGameStateToOverlay();

    }

    public void UnpauseGame()
    {
        isPaused = false;
        anim.Play("levelsMenuToggleOut");
        Time.timeScale = 1.0f;

        GetComponent<mainScript>().ToggleGameStateToOverlay();
    }
}
