/*
 * Toggles pause with Escape. Pausing sets time scale to 0 and swaps the HUD for the pause menu;
 * resuming reverses both. GameIsPaused is static so the menu buttons in other scripts can clear
 * it.
 */
using UnityEngine;

public class Player_Canvas_script : MonoBehaviour
{
    public GameObject ScoreAndHealth;
    public GameObject PauseMenu;
    public static bool GameIsPaused;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameIsPaused)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }
    void Resume()
    {
        Time.timeScale = 1f;
        PauseMenu.SetActive(false);
        ScoreAndHealth.SetActive(true);
        GameIsPaused = false;
    }
    void Pause()
    {
        // A time scale of 0 also freezes physics and WaitForSeconds coroutines.
        Time.timeScale = 0f;
        PauseMenu.SetActive(true);
        ScoreAndHealth.SetActive(false);
        GameIsPaused = true;
    }
}
