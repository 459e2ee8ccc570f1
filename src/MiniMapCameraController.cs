/*
 * Holds the camera 50 units above the Player-tagged object, looking straight down. While no player
 * is found, Update searches again each frame.
 */
using UnityEngine;

public class MiniMapCameraController : MonoBehaviour
{
    private Transform player;

    void Update()
    {
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player")?.transform;
        }
    }

    void LateUpdate()
    {
        if (player != null)
        {
            var newPosition = player.position;
            newPosition.y += 50f;
            transform.position = newPosition;
            transform.rotation = Quaternion.Euler(90, 0, 0);
        }
    }
}
