/*
 * A pickup that raises the shared player level to 2, swaps the player's sprite, plays a sound and
 * spawns an effect at the player before removing itself.
 */
using UnityEngine;

public class LevelUp_script : MonoBehaviour
{
    public Transform Effect;
    GameObject Medium_Tank;
    public Sprite SecondLevel;
    void Start()
    {}
    void Update()
    {}
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // Player_script reads this static to fire from two points.
            Player_script.Player_Level = 2;
            other.gameObject.GetComponent<SpriteRenderer>().sprite = SecondLevel;
            FindObjectOfType<AudioManager>().Play("LevelUp");
            Destroy(gameObject);
            Instantiate(Effect, other.transform.position, transform.rotation);
        }
    }
}
