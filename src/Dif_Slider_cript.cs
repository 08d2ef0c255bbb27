/*
 * Shows a difficulty label next to a slider and rewrites it every frame from the slider's value.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Dif_Slider_cript : MonoBehaviour
{
    public GameObject GOText;
    Slider Difficulty_Slider;
    void Start()
    {
        Difficulty_Slider = GetComponent<Slider>();
    }
    void Update()
    {
        // The value is truncated to an int. 1 reads Easy, 2 reads Medium, and any other value,
        // such as 3 or 0, reads Hard.
        int Current_dif = (int)Difficulty_Slider.value;
        if (Current_dif == 1)
        {
            GOText.GetComponent<TextMeshProUGUI>().text = "Easy";
        }
        else if (Current_dif == 2)
        {
            GOText.GetComponent<TextMeshProUGUI>().text = "Medium";
        }
        else
        {
            GOText.GetComponent<TextMeshProUGUI>().text = "Hard";
        }
    }
}
