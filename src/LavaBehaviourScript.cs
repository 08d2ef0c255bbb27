/*
 * Slows the player and small enemies while they are in the lava, and damages the player by 2 every
 * half second while the player stays in it. Update and the DamageDelay coroutine share TimeDamage
 * as a gate, so damage lands at most once per 0.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LavaBehaviourScript : MonoBehaviour
{
    public int DamagePower;
    bool isEnter;
    GameObject player;
    bool TimeDamage = true;
    void Start()
    {
        isEnter = false;
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            isEnter = true;
            // Speeds are set to fixed values rather than restored: the player leaves at 2 and
            // small enemies at 1.
            other.GetComponent<Player_script>().speed = 1f;
        }
        else if (other.tag == "Enemy")
        {
            if (other.GetComponent<Enemy_Small_script>() == null)
            {
                // Enemies without Enemy_Small_script, such as medium tanks, are left unchanged.
                return;
            }
            other.GetComponent<Enemy_Small_script>().speed = 0.5f;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            isEnter = false;
            other.GetComponent<Player_script>().speed = 2f;
        }
        else if (other.tag == "Enemy")
        {
            if (other.GetComponent<Enemy_Small_script>() == null)
            {
                return;
            }
            other.GetComponent<Enemy_Small_script>().speed = 1f;
        }
    }
    void Update()
    {
        if (isEnter && TimeDamage)
        {
            player = GameObject.FindGameObjectWithTag("Player");
            player.GetComponent<Player_Health_Manager>().Damage(2);
            TimeDamage = false;
            StartCoroutine(DamageDelay());
        }
    }
    IEnumerator DamageDelay()
    {
        yield return new WaitForSeconds(0.5f);
        TimeDamage = true;
    }
}
