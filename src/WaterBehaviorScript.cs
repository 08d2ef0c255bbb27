/*
 * Slows the player and small enemies while they are in water. On exit it sets fixed speeds: 3 for
 * the player and 2 for small enemies.
 */
using UnityEngine;

public class WaterBehaviorScript : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // Lava and water write the same speed field, so the last trigger crossed decides the
            // speed.
            other.GetComponent<Player_script>().speed = 1f;
        }
        else if (other.tag == "Enemy")
        {
            // Enemies without Enemy_Small_script keep their speed.
            if(other.GetComponent<Enemy_Small_script>()==null)
            {
                return;
            }
            other.GetComponent<Enemy_Small_script>().speed = 1f;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<Player_script>().speed = 3f;
        }
        else if (other.tag == "Enemy")
        {
            if (other.GetComponent<Enemy_Small_script>() == null)
            {
                return;
            }
            other.GetComponent<Enemy_Small_script>().speed = 2f;
        }
    }
}
