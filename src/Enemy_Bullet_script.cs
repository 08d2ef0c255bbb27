/*
 * Flies an enemy bullet along the right vector it has when it starts. It damages the player on
 * contact, passes through enemies, other enemy bullets, water and lava, and explodes on anything
 * else.
 */
using UnityEngine;

public class Enemy_Bullet_script : MonoBehaviour
{
    public float speed;
    public int DamagePower;
    public Transform explosion;
    private Rigidbody2D _bulletRigidBody;
    private Vector3 direction;

    void Start()
    {
        // The direction is fixed at start from the spawn rotation, so the fire point's rotation
        // sets the heading.
        direction = transform.right;
    }
    public void SetDamage()
    {}
    void Update()
    {

        GetComponent<Rigidbody2D>().velocity = speed * direction;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if ((other.tag == "Enemy") || (other.tag == "Enemy_Bullet") || (other.tag == "Water") || (other.tag == "Lava") )
        {}
        else if (other.tag == "Player")
        {
            other.GetComponent<Player_Health_Manager>().Damage(DamagePower);
            Instantiate(explosion, transform.position, transform.rotation);
            FindObjectOfType<AudioManager>().Play("BulletInTank");
            Destroy(gameObject);
        }
        else
        {
            // Other hits explode the bullet without sound; only a hit on the player plays one.
            Destroy(gameObject);
            Instantiate(explosion, transform.position, transform.rotation);
        }
    }
}
