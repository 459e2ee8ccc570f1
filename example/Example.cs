/*
 * Sets up a game controller with an inactive missile template, a player, a bot 25 units ahead on
 * z, a boundary, a ramp, a minimap camera and a beacon, then steps 300 frames. Each frame it sends
 * trigger messages that depend on the player's x position and on how close each beacon or missile
 * is to the bot, and every 25th frame it prints a status line.
 */
#:project ../Game.csproj
// Plays the engine's part in one arena scene for six seconds.
using UnityEngine;
using static UnityEngine.Host;

var game = add<GameController>("GameController");
game.loader = game.gameObject.AddComponent<Loader>();
game.loader.airstrikeMissle = add<AirstrikeMissle>();
// Deactivated so that frames and FindObjectsOfType skip it, leaving it only as a template.
game.loader.airstrikeMissle.gameObject.SetActive(false);
var player = add<PlayerController>("Player");
player.timer = player.gameObject.AddComponent<Timer>();
var bot = add<BotController>("Bot", new(0, 0, 25));
var boundary = add<DestroyByBoundary>();
var ramp = add<RampBoundary>();
var camera = add<MiniMapCameraController>();
add<AirstrikeBeacon>().setBulletSpeed(20);
// At 10 units a second and 0.02 s a frame the player moves 0.2 a frame, so it reaches the ramp
// near frame 50 and passes x 40 near frame 200.
player.GetComponent<Rigidbody>().velocity = new(10, 0, 0);
for (int n = 1; n <= 300; n++)
{
    frame();
    // The arena ends at x 40; the ramp lies from x 10 to 20.
    float x = player.transform.position.x;
    if (x > 40)
    {
        trigger(boundary, "OnTriggerExit", player);
    }
    else if (x >= 10 && x <= 20)
    {
        trigger(ramp, "OnTriggerStay", player);
    }
    else if (player.rampSpeedMod != 0)
    {
        // The exit fires once, because the ramp exit resets rampSpeedMod to 0 and later frames off
        // the ramp then skip this branch.
        trigger(ramp, "OnTriggerExit", player);
    }
    foreach (var shot in GameObject.FindObjectsOfType<MonoBehaviour>())
    {
        var d = shot.transform.position - bot.transform.position;
        // The or belongs to the type pattern, so this reads as (beacon or missile) and within 1
        // unit, where squared distance is compared with 1 to avoid a square root.
        if (shot is AirstrikeBeacon or AirstrikeMissle && d.x * d.x + d.y * d.y + d.z * d.z < 1)
        {
            Console.WriteLine($"The {shot.GetType().Name} reaches the bot.");
            trigger(shot, "OnTriggerEnter", bot);
        }
    }
    if (n % 25 == 0)
    {
        // For example, n 25 prints 0.5s.
        Console.WriteLine($"{n * Time.deltaTime:0.0}s: player {player.transform.position}, ramp {player.rampSpeedMod}, run {player.timer.recordedTime:0.00}s, "
            + $"camera {camera.transform.position}, missiles {GameObject.FindObjectsOfType<AirstrikeMissle>().Length}");
    }
}
