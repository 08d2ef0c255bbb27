/*
 * When a bullet enters this crate's trigger, it awards 100 points, may drop loot, plays a break
 * sound and spawns an explosion before removing itself.
 */
using UnityEngine;

public class Box_script : MonoBehaviour
{
    public GameObject PIexplosion;
    public GameObject Loot;
    public bool Extra;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Bullet")
        {
            Score_Manager.AddPoints(100);
            if(Extra)
            {
                Instantiate(Loot, transform.position, transform.rotation);
            }
            // Destroy takes effect at the end of the frame, so the lines below can still read this
            // transform.
            Destroy(gameObject);
            FindObjectOfType<AudioManager>().Play("BoxDestroying");
            Instantiate(PIexplosion, transform.position, transform.rotation);
        }
    }
}
