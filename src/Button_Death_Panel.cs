/*
 * Fills the end-of-level panel with the kill count and score. Its menu, next-level and retry
 * buttons each unpause the game, load a scene and clear the stored score and kill count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;

public class Button_Death_Panel : MonoBehaviour
{
    public GameObject GOScore_Text_Set;
    public GameObject GOKill_Text_Set;
    public GameObject GOCurrent_Score_Get;
    void Start()
    {
        GOKill_Text_Set.GetComponent<TextMeshProUGUI>().text = "Kills: " + Score_Manager.kills;
        // The score comes from the on-screen score Text's current string, not from a counter.
        GOScore_Text_Set.GetComponent<TextMeshProUGUI>().text = "SCORE: " + GOCurrent_Score_Get.GetComponent<Text>().text;
    }

    public void GoToMenu()
    {
        FindObjectOfType<AudioManager>().Play("ButtonClick");
        // Time scale is set back to 1 because pausing sets it to 0, and that global value would
        // otherwise carry into the loaded scene.
        Time.timeScale = 1f;
        Player_Canvas_script.GameIsPaused = false;
        SceneManager.LoadScene(0);
        Data_script.current_Enemy_Kills = 0;
        Data_script.current_score = 0;
    }
    public void NextLevel()
    {
        Time.timeScale = 1f;
        Player_Canvas_script.GameIsPaused = false;
        // The next scene index is built from the active one, so index 3 loads 4.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        Data_script.current_Enemy_Kills = 0;
        Data_script.current_score = 0;
    }
    public void ReloadCurrentScene()
    {
        FindObjectOfType<AudioManager>().Play("ButtonClick");
        Time.timeScale = 1f;
        Player_Canvas_script.GameIsPaused = false;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Data_script.current_Enemy_Kills = 0;
        Data_script.current_score = 0;
    }
}
