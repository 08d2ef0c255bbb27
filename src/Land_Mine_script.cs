/*
 * Arms a mine when its scanner circle finds an object on WhatIsObject or when a bullet touches it.
 * After timer seconds, if something on that layer lies within DamageRadius, it damages the
 * assigned Player. It then spawns an explosion and removes the mine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Land_Mine_script : MonoBehaviour
{
    public Transform Scanner;
    public Transform Explosion;
    public GameObject Player;
    public float Scan_Radius;
    public float DamageRadius;
    public float timer;
    public int DamagePower;
    public LayerMask WhatIsObject;
    bool detected;
    bool was_detection;
    Animator Mine_Animator;

    void Start()
    {
        Mine_Animator = GetComponent<Animator>();
    }
    
    void Update()
    {
        // was_detection limits the mine to one activation, so the coroutine starts only once from
        // either path.
        if (was_detection == false)
        {
            detected = Physics2D.OverlapCircle(Scanner.position, Scan_Radius, WhatIsObject);
            if (detected)
            {
                was_detection = true;
                StartCoroutine(Activate_mine());
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if ((other.tag == "Bullet") && (was_detection == false))
        {
            was_detection = true;
            StartCoroutine(Activate_mine());
        }
    }
    IEnumerator Activate_mine()
    {
        GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        Mine_Animator.SetBool("Detected", true);
        yield return new WaitForSeconds(timer);
        // The blast check tests any object on the mask, but the damage always goes to the Player
        // field's health.
        bool PlayerInExpArea = Physics2D.OverlapCircle(Scanner.position, DamageRadius, WhatIsObject);
        if(PlayerInExpArea)
        {
            Player.GetComponent<Player_Health_Manager>().Damage(DamagePower);
        }
        Instantiate(Explosion, transform.position, transform.rotation);
        Destroy(gameObject);
    }
}
