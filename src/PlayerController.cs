/*
 * Player counterpart of the bot's respawn logic, plus the run Timer and the ramp speed modifier.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public Timer timer;
    /// <summary>
    /// The ramp sets this to 2 on a second consecutive stay and resets it to 0 on exit.
    /// </summary>
    public int rampSpeedMod;
    private Vector3 spawnPosition;

    void Start()
    {
        spawnPosition = transform.position;
    }

    public void killAndRespawnPlayer()
    {
        transform.position = spawnPosition;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
    }
}
