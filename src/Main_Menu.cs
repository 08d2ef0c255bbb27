/*
 * Starts the menu music and maps the level buttons to scene indexes 1 through 6. Before each load
 * it stores the slider's difficulty. Quit exits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class Main_Menu : MonoBehaviour
{
    public Slider MySlider;
    void Start()
    {
        FindObjectOfType<AudioManager>().Play("MainMenuMusic");
    }
    public void Level1()
    {
        Load_Level(1);
    }
    public void Level2()
    {
        Load_Level(2);
    }
    public void Level3()
    {
        Load_Level(3);
    }
    public void Level4()
    {
        Load_Level(4);
    }
    public void Level5()
    {
        Load_Level(5);
    }
    public void Level6()
    {
        Load_Level(6);
    }
    public void Quit()
    {
        FindObjectOfType<AudioManager>().Play("ButtonClick");
        Application.Quit();
    }
    private void Load_Level(int num)
    {
        // The cast truncates, so a slider value of 2 becomes difficulty 2, which is used as the
        // enemy health multiplier.
        Data_script.difficulty_level = (int)MySlider.value;
        SceneManager.LoadScene(num);
    }
}
