/*
 * Moves a player bullet along a fixed line and decides what each hit does. Enemies take damage,
 * boxes just absorb the bullet, the player, lava and water are passed through, and anything else
 * makes it explode with a sound.
 */
using UnityEngine;

public class Bullet_script : MonoBehaviour
{
    public float speed;
    public int DamagePower;
    public Transform explosion;
    private Rigidbody2D _bulletRigidBody;
    private GameObject player;
    Rigidbody2D playerRigidBody2D;
    Vector3 direction;

    // Use this for initialization
    void Start()
    {
        _bulletRigidBody = GetComponent<Rigidbody2D>();
        player = GameObject.FindGameObjectWithTag("Player");
        playerRigidBody2D = player.GetComponent<Rigidbody2D>();
        // The heading is read once from the player's up vector, so the bullet keeps its line even
        // if the player turns afterward.
        direction = playerRigidBody2D.transform.up;
    }

    void Update()
    {
        // Velocity points opposite to the player's up. With the player at 180 degrees (moving up),
        // up is (0,-1), so velocity is (0,speed).
        _bulletRigidBody.velocity = -speed * direction;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            other.GetComponent<Enemy_Health_Manager>().Damage(DamagePower);
            Instantiate(explosion, transform.position, transform.rotation);
            FindObjectOfType<AudioManager>().Play("BulletInTank");
            Destroy(gameObject);
        }
        else if((other.tag == "Player") || (other.tag == "Lava") || (other.tag == "Water"))
        {
            //Do nothing
        }
        else if (other.tag == "Box")
        {
            Destroy(gameObject);
        }
        else
        {
            Instantiate(explosion, transform.position, transform.rotation);
            Destroy(gameObject);
            FindObjectOfType<AudioManager>().Play("BulletColision");
        }
    }
}
