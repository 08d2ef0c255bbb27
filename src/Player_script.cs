/*
 * Moves the player from raw input axes, turns it toward the pressed direction and sets the Moves
 * and Level animator parameters. Space fires bullets, with a cooldown between shots. Player_Level
 * is a static that a pickup sets to 2, which switches firing from one point to two, and FirstCall
 * makes the animator update happen once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player_script : MonoBehaviour
{
    public Rigidbody2D _myRigidBody;
    public static int Player_Level = 1;
    public bool FirstCall;
    public float speed;
    public Transform FirePoint;
    public Transform FirePoint1;
    public Transform FirePoint2;
    public Object bullet;
    public float delayInSeconds;
    public bool CanShoot;
    Animator anim;
    void Start()
    {
        _myRigidBody = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }
    void Update()
    {
        if(FirstCall && Player_Level == 2)
        {
            FirstCall = false;
            anim.SetInteger("Level", 2);
        }
        float y = Input.GetAxisRaw("Vertical");
        float x = Input.GetAxisRaw("Horizontal");
        // With keys the raw axes are -1, 0 or 1, so a diagonal press moves at full speed on both
        // axes.
        _myRigidBody.velocity = new Vector2(x * speed, y*speed);
        if(_myRigidBody.velocity == Vector2.zero)
        {
            anim.SetBool("Moves", false);
        }
        else
        {
            anim.SetBool("Moves", true);
        }
        if (y > 0)
        {
            transform.rotation = Quaternion.Euler(transform.rotation.x, transform.rotation.y, 180f);
        }
        else if (y < 0) 
        { 
            transform.rotation = Quaternion.Euler(transform.rotation.x, transform.rotation.y, 0f);
        }
        // Horizontal is applied after vertical, so a diagonal press faces left or right; up and
        // right ends at 90 degrees.
        if (x < 0)
        {
            transform.rotation = Quaternion.Euler(transform.rotation.x, transform.rotation.y, -90f);
        }
        else if (x > 0)
        {
            transform.rotation = Quaternion.Euler(transform.rotation.x, transform.rotation.y, 90f);
        }
        if ((Input.GetKeyDown(KeyCode.Space))&& CanShoot)
        {
            if(Player_Level == 1)
            {
                Instantiate(bullet, FirePoint.position, FirePoint.rotation);
            }
            else if(Player_Level == 2)
            {
                Instantiate(bullet, FirePoint1.position, FirePoint1.rotation);
                Instantiate(bullet, FirePoint2.position, FirePoint2.rotation);
            }
            FindObjectOfType<AudioManager>().Play("Shot");
            CanShoot = false;
            // Presses during the cooldown are ignored until the coroutine sets CanShoot again.
            StartCoroutine(ShootDelay());
        }
    }
    private IEnumerator ShootDelay()
    {
        yield return new WaitForSeconds(delayInSeconds);
        CanShoot = true;
    }
}
