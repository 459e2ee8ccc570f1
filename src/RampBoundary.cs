/*
 * While the player stays in this trigger, sets its rampSpeedMod to speed. Resets it to 0 when that
 * player exits or becomes inactive.
 */
using UnityEngine;

public class RampBoundary : MonoBehaviour
{
    private PlayerController player;
    public int speed = 2;

    void Start()
    {
        player = null;
    }

    void OnTriggerStay(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            // The first stay callback only caches the player, so the modifier takes effect from
            // the next one.
            if(player == null)
            {
                player = other.GetComponent<PlayerController>();
            }
            else
            {
                player.rampSpeedMod = speed;
            }
        }
    }

     void OnTriggerExit(Collider other)
     {
        if(other.CompareTag("Player") && other.GetComponent<PlayerController> () == player && player != null)
        {
            player.rampSpeedMod = 0;
            player = null;
        }
     }

    void Update()
    {
        // Handles a player deactivated while inside, so its modifier does not stay set after it is
        // gone.
        if(player != null && !player.gameObject.activeSelf)
        {
            player.rampSpeedMod = 0;
            player = null;
        }
    }
}
