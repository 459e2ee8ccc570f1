/*
 * When an object leaves this trigger, a player has its timer stopped and flagged to record before
 * it respawns. Bots are respawned, player components are ignored, and anything else is destroyed.
 */
using UnityEngine;

public class DestroyByBoundary : MonoBehaviour
{
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerController player = other.GetComponent<PlayerController>();
            player.timer.currentlyActive = false;
            player.timer.recordTime = true;
            player.killAndRespawnPlayer();
            return;
        }
        else if (other.CompareTag("Bot"))
        {
            BotController bot = other.GetComponent<BotController>();
            bot.killAndRespawnBot();
            return;
        }
        else if (other.CompareTag("PlayerComponent"))
        {
            return;
        }
        Destroy(other.gameObject);
    }
}
