/*
 * Drives a small enemy that moves along its up vector and picks a new random heading when its wall
 * probe hits or while it overlaps another enemy. It fires one bullet whenever CanShoot is set,
 * then waits delayInSeconds to re-arm. The lava and water scripts change its speed field from
 * outside.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy_Small_script : MonoBehaviour
{
    Rigidbody2D EnemyRigidBody;
    bool stacked;
    bool IsColision;
    public float speed;            //Enemy speed

    public Transform WallCheck;
    public Transform FirePoint;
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
        // While it still touches another enemy, it turns every frame until the trigger exit clears
        // the flag.
        if (IsColision)
        {
            ChangeRotation();
        }
        stacked = Physics2D.OverlapCircle(WallCheck.position, WallCheckRadius, WhatIsWall);
        if (stacked)
        {
            ChangeRotation();
            stacked = !stacked;
        }
        else
        {
            // Velocity is rewritten from speed each frame, so speed changes made by terrain apply
            // on the next frame.
            EnemyRigidBody.velocity = EnemyRigidBody.transform.up * speed;
        }
        if (CanShoot)
        {
            Instantiate(enemy_bullet, FirePoint.position, FirePoint.rotation);
            FindObjectOfType<AudioManager>().Play("EnemyShot");
            CanShoot = false;
            StartCoroutine(ShootDelay());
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
        // 1 turns +90 degrees, 2 turns -90, and 0 turns 180.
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
    private IEnumerator ShootDelay()
    {
        yield return new WaitForSeconds(delayInSeconds);
        CanShoot = true;
    }
}
