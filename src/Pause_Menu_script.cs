/*
 * Fills the pause menu with the stored kills and score. Its menu and retry buttons unpause the
 * game, load a scene and clear the stored counters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class Pause_Menu_script : MonoBehaviour
{
    public GameObject GOScore_Text_Set;
    public GameObject GOKill_Text_Set;
    void Start()
    {
        GOKill_Text_Set.GetComponent<TextMeshProUGUI>().text = "Kills: " + Data_script.current_Enemy_Kills;
        GOScore_Text_Set.GetComponent<TextMeshProUGUI>().text = "SCORE: " + Data_script.current_score;
    }
    /// <summary>
    /// The texts are refreshed on each enable because Start runs only the first time the menu
    /// becomes active.
    /// </summary>
    private void OnEnable()
    {
        GOKill_Text_Set.GetComponent<TextMeshProUGUI>().text = "Kills: " + Data_script.current_Enemy_Kills;
        GOScore_Text_Set.GetComponent<TextMeshProUGUI>().text = "SCORE: " + Data_script.current_score;
    }
    public void GoToMenu()
    {
        FindObjectOfType<AudioManager>().Play("ButtonClick");
        Time.timeScale = 1f;
        Player_Canvas_script.GameIsPaused = false;
        SceneManager.LoadScene(0);
        Data_script.current_Enemy_Kills = 0;
        Data_script.current_score = 0;
    }
    public void ReloadCurrentScene()
    {
        FindObjectOfType<AudioManager>().Play("ButtonClick");
        Time.timeScale = 1f;
        Player_Canvas_script.GameIsPaused = false;
        // Reloading the active scene index restarts the current level, and Score_Manager.Start
        // then clears its own counters.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Data_script.current_Enemy_Kills = 0;
        Data_script.current_score = 0;
    }
}
