/*
 * Keeps the camera at its starting offset from the player, easing toward that spot every frame.
 */
using UnityEngine;

public class PlayerFollow : MonoBehaviour
{
    public Transform playerTransform;
    private Vector3 cameraOffset;

    [Range(0.01f, 1.0f)]
    public float smoothFactor = 0.5f;
    void Start()
    {
        cameraOffset = transform.position - playerTransform.position;
        
    }

    /// <summary>
    /// LateUpdate runs after Update, so the target uses this frame's player position. With
    /// smoothFactor 0.5, a 4-unit gap shrinks to 2, then 1.
    /// </summary>
    void LateUpdate() {
        Vector3 newPos = playerTransform.position + cameraOffset;
        transform.position = Vector3.Lerp(transform.position, newPos, smoothFactor);
    }
}
