/*
 * Makes this camera trail the player at the offset it had at start, easing toward that point each
 * physics step.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform player;
    private Vector3 offset;
    public float smoothing = 5f;
    
    void Start()
    {
        offset = transform.position - player.position;
    }

    private void FixedUpdate()
    {
        Vector3 playerCamPos = player.position + offset;

        transform.position = Vector3.Lerp(transform.position, playerCamPos, smoothing * Time.deltaTime);
    }
}
