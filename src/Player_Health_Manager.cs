/*
 * Keeps the player's health and its slider. Each frame it checks for defeat at zero health, or for
 * victory once the kill count equals the enemies target. Either ending switches the music,
 * disables the player and shows the end camera and the matching panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Player_Health_Manager : MonoBehaviour
{
    public float HealthLevel;
    public int enemies;
    public GameObject death_transform;
    public GameObject end_game_camera;
    public GameObject death_panel;
    public GameObject win_panel;
    public Slider Health_Level_Slider;

    void Start()
    {
        Health_Level_Slider.value = HealthLevel;
    }
   
    void Update()
    {
        if (HealthLevel <= 0)
        {
            Instantiate(death_transform, transform.position, transform.rotation);
            FindObjectOfType<AudioManager>().Play("TankExplode");
            FindObjectOfType<AudioManager>().Stop("InGameMusic");
            FindObjectOfType<AudioManager>().Play("FailMusic");
            // Disabling the player stops this Update, so the ending runs only once.
            gameObject.SetActive(false);
            end_game_camera.SetActive(true);
            death_panel.SetActive(true);
        }
        // enemies is compared with Score_Manager.kills, which resets when the scene's
        // Score_Manager starts.
        if(enemies == Score_Manager.kills)
        {
            FindObjectOfType<AudioManager>().Stop("InGameMusic");
            FindObjectOfType<AudioManager>().Play("WinMusic");
            gameObject.SetActive(false);
            end_game_camera.SetActive(true);
            win_panel.SetActive(true);
        }
    }

    public void AddHealth(int health_points)
    {
        HealthLevel += health_points;
    }
    public void Damage(int damage_power)
    {
        HealthLevel -= damage_power;
        // Below zero health the slider shows zero.
        if (HealthLevel >= 0)
        {
            Health_Level_Slider.value = HealthLevel;
        }
        else
        {
            Health_Level_Slider.value = 0;
        }
    }
}
