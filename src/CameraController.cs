using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject player;

    private Quaternion offset;

    // Use this for initialization
    void Start()
    {
        // Stores the player's starting rotation and keeps the camera fixed at it.
        offset = player.transform.localRotation;
    }

    // LateUpdate is called once per frame
    void LateUpdate()
    {
        transform.rotation = offset;
    } // /LateUpdate()

} // CameraController
