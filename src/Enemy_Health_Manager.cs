/*
 * Tracks an enemy's health, scaled by difficulty. At zero or below it spawns a wreck effect,
 * awards points and a kill, and removes the enemy.
 */
using UnityEngine;

public class Enemy_Health_Manager : MonoBehaviour
{
    public int HealthLevel;
    public GameObject death_transform;
    public int DeathPoints;

    void Start()
    {
        // For example, HealthLevel 10 on difficulty 3 becomes 30.
        HealthLevel *= Data_script.difficulty_level;
    }
    public void SetHealth()
    {}
    void Update()
    {
        // Death is checked each frame rather than in Damage, so several hits in one frame still
        // produce one death.
        if (HealthLevel <= 0)
        {
            Instantiate(death_transform, transform.position, transform.rotation);
            FindObjectOfType<AudioManager>().Play("TankExplode");
            Score_Manager.AddPoints(DeathPoints);
            Score_Manager.AddKills();
            Destroy(gameObject);
        }
    }
    public void Damage(int damage_power)
    {
        HealthLevel -= damage_power;
    }
}
