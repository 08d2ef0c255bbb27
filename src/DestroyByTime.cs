/*
 * Removes its object lifetime seconds after the object starts.
 */
using UnityEngine;

public class DestroyByTime : MonoBehaviour
{
    public float lifetime;
    void Start()
    {
        Destroy(gameObject, lifetime);
    }
    void Update()
    {

    }
}
