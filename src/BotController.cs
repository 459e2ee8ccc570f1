/*
 * Remembers where the bot first stood so that killAndRespawnBot can return it there at rest.
 */
using UnityEngine;

public class BotController : MonoBehaviour
{
    private Vector3 spawnPosition;

    void Start()
    {
        // Start runs on the first frame, so the spawn point is wherever add placed the bot.
        spawnPosition = transform.position;
    }

    public void killAndRespawnBot()
    {
        transform.position = spawnPosition;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
    }
}
