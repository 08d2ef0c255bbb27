/*
 * Keeps score and kills as statics that any script can add to, copies them into Data_script, and
 * shows the score in its Text each frame. Start resets score, kills and the player level for the
 * new scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score_Manager : MonoBehaviour
{
    public static int score;
    public static int kills;

    Text text;
    void Start()
    {
        text = GetComponent<Text>();
        score = 0;
        kills = 0;
        Player_script.Player_Level = 1;
    }
    void Update()
    {
        // A negative score is clamped to 0 before it is shown.
        if (score < 0)
        {
            score = 0;
            Data_script.current_score = 0;
        }
        else
        {
            text.text = score.ToString();
        }
    }
    
    public static void AddPoints(int Points)
    {
        score+= Points;
        Data_script.current_score = score;
    }
    public static void AddKills()
    {
        kills += 1;
        Data_script.current_Enemy_Kills = kills;
    }
    public static void Reset()
    {
        score = 0;
    }
}
