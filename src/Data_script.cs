/*
 * Static counters that last across scene loads: the running score, the kill count and the chosen
 * difficulty, which starts at 1.
 */
using UnityEngine;

public static class Data_script
{
    public static int current_score;
    public static int current_Enemy_Kills;
    public static int difficulty_level = 1;
}
