/*
 * Drives a medium enemy that moves forward along its up vector and turns at random when its wall
 * probe hits or while it overlaps another enemy. It fires twin bullets in bursts. BetweenShots
 * re-arms CanShoot every second, and after three volleys ShootDelay waits delayInSeconds before
 * resetting the volley counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy_Medium_script : MonoBehaviour
{
    Rigidbody2D EnemyRigidBody;
    bool stacked;
    int Timeshoot;
    bool IsColision;
    public float speed;            //Enemy speed

    public Transform WallCheck;
    public Transform FirePoint1;
    public Transform FirePoint2;
    public float WallCheckRadius;
    public LayerMask WhatIsWall;

    public bool CanShoot;
    public float delayInSeconds;
    public Transform enemy_bullet;

    void Start()
    {
        EnemyRigidBody = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (IsColision)
        {
            ChangeRotation();
        }
        // When the circle at WallCheck overlaps a wall, the tank turns and does not set its
        // velocity this frame.
        stacked = Physics2D.OverlapCircle(WallCheck.position, WallCheckRadius, WhatIsWall);
        if (stacked)
        {
            ChangeRotation();
            stacked = !stacked;
        }
        else
        {
            EnemyRigidBody.velocity = EnemyRigidBody.transform.up * speed;
        }
        if (CanShoot)
        {
            if (Timeshoot < 3)
            {
                Instantiate(enemy_bullet, FirePoint1.position, FirePoint1.rotation);
                Instantiate(enemy_bullet, FirePoint2.position, FirePoint2.rotation);
                FindObjectOfType<AudioManager>().Play("EnemyShot");
                Timeshoot += 1;
            }
            else if (Timeshoot++ == 3)
                StartCoroutine(ShootDelay());
            // CanShoot is cleared after every tick, whether or not it fired, so ticks stay one
            // second apart.
            CanShoot = false;
            StartCoroutine(BetweenShots());
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            IsColision = true;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            IsColision = false;
        }
    }
    void ChangeRotation()
    {
        // The integer Range excludes 3, so i is 0, 1 or 2. A 1 turns +90 degrees, a 2 turns -90,
        // and a 0 turns it around by 180.
        int i = Random.Range(0, 3);
        if (i == 1)
        {
            transform.RotateAround(transform.position, Vector3.forward, 90f);
        }
        else if (i == 2)
        {
            transform.RotateAround(transform.position, Vector3.forward, -90f);
        }
        else
        {
            transform.RotateAround(transform.position, Vector3.forward, 180f);
        }
    }
    private IEnumerator BetweenShots()
    {
        yield return new WaitForSeconds(1);
        CanShoot = true;
    }
    private IEnumerator ShootDelay()
    {
        yield return new WaitForSeconds(delayInSeconds);
        Timeshoot = 0;
    }
}
