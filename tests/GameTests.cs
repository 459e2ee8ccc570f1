/*
 * xUnit tests that build objects with add and then drive the scripts by stepping frames or sending
 * trigger messages directly. Each test checks positions, destruction through the == null override,
 * and field values after these steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.Host;

public class GameTests
{
    public GameTests()
    {
        // scene is a static list and xUnit builds a new instance for each test, so clearing here
        // keeps earlier tests' objects out of frames and Find calls.
        scene.Clear();
    }

    [Fact]
    public void beaconCallsInFiveMissilesAtABot()
    {
        var game = add<GameController>("GameController");
        game.loader = game.gameObject.AddComponent<Loader>();
        game.loader.airstrikeMissle = add<AirstrikeMissle>();
        // The template is inactive, so it is not counted among the missiles found later.
        game.loader.airstrikeMissle.gameObject.SetActive(false);
        var beacon = add<AirstrikeBeacon>();
        var walled = add<AirstrikeBeacon>();
        var bot = add<BotController>("Bot");
        beacon.setBulletSpeed(10);
        beacon.setBulletOwner("p1");
        // The beacon hitting another beacon must leave it flying, as the next assertion shows.
        trigger(beacon, "OnTriggerEnter", walled);
        frame();
        var at = beacon.transform.position;
        // Speed 10 times 0.02 s gives 0.2 along z after one frame.
        Assert.Equal(0.2f, at.z, 4);
        // A beacon that hits an object tagged UnbreakableWall is gone afterwards, just like one
        // that hits the bot.
        trigger(walled, "OnTriggerEnter", add<Collider>("UnbreakableWall"));
        trigger(beacon, "OnTriggerEnter", bot);
        Assert.True(beacon == null && walled == null);
        var missiles = Object.FindObjectsOfType<AirstrikeMissle>();
        // The expected offsets from the beacon's last position are 15 up, with five points around
        // 15 behind on z, each 5 apart, listed in scene order.
        Assert.Equal(new Vector3[] { new(0, 15, -10), new(0, 15, -20), new(0, 15, -15), new(5, 15, -15), new(-5, 15, -15) },
            missiles.Select(m => m.transform.position - at));
        Assert.All(missiles, m => Assert.Equal((5f, "p1"), (m.bulletDamage, m.bulletOwner)));
        // Once the bot is gone, every missile must be gone after one frame.
        Object.Destroy(bot.gameObject);
        frame();
        Assert.Empty(Object.FindObjectsOfType<AirstrikeMissle>());
    }

    [Fact]
    public void missileHomesInAndSpeedsUp()
    {
        var target = add<BotController>("Bot", new(1000, 0, 0));
        var missile = add<AirstrikeMissle>();
        var hit = add<AirstrikeMissle>();
        missile.setTarget(target.gameObject);
        hit.setTarget(target.gameObject);
        frame();
        frame();
        Assert.Equal(0.2f, missile.transform.position.x, 4);
        trigger(hit, "OnTriggerEnter", target);
        Assert.True(hit == null);
        // After 100 more frames, one frame moves the missile 0.3, which is 15 units a second.
        for (int i = 0; i < 100; i++)
        {
            frame();
        }
        var x = missile.transform.position.x;
        frame();
        Assert.Equal(0.3f, missile.transform.position.x - x, 4);
        // An inactive target is treated like a lost one, and the missile destroys itself.
        target.gameObject.SetActive(false);
        frame();
        Assert.True(missile == null);
    }

    [Fact]
    public void boundaryRespawnsPlayersAndBotsAndDestroysTheRest()
    {
        var boundary = add<DestroyByBoundary>();
        var player = add<PlayerController>("Player");
        player.timer = player.gameObject.AddComponent<Timer>();
        var bot = add<BotController>("Bot");
        var part = add<Collider>("PlayerComponent");
        var rock = add<Collider>();
        // This first frame runs Start, so both spawn points are the origin before any velocity is
        // set.
        frame();
        player.GetComponent<Rigidbody>().velocity = bot.GetComponent<Rigidbody>().velocity = new(0, 0, 10);
        frame();
        foreach (var leaving in new Component[] { player, bot, part, rock })
        {
            trigger(boundary, "OnTriggerExit", leaving);
        }
        frame();
        Assert.Equal((Vector3.zero, Vector3.zero), (player.transform.position, bot.transform.position));
        // Two running frames of 0.02 s give 0.04, which the frame after the exit records before
        // zeroing the count.
        Assert.Equal((0.04f, 0f), (player.timer.recordedTime, player.timer.currentTime));
        // An object tagged PlayerComponent survives the boundary, while an untagged one is
        // destroyed.
        Assert.True(part != null && rock == null);
    }

    [Fact]
    public void miniMapCameraFollowsThePlayerFromAbove()
    {
        var camera = add<MiniMapCameraController>();
        var player = add<PlayerController>("Player", new(1, 0, 2));
        frame();
        Assert.Equal(new(1, 50, 2), camera.transform.position);
        // A forward y of -1 means the camera looks straight down.
        Assert.Equal(-1, camera.transform.forward.y, 4);
        Object.Destroy(player.gameObject);
        // The camera must follow the replacement player, not the destroyed one.
        add<PlayerController>("Player", new(7, 0, 7));
        frame();
        Assert.Equal(new(7, 50, 7), camera.transform.position);
    }

    [Fact]
    public void rampSetsTheSpeedModifierWhileThePlayerStaysOnIt()
    {
        var ramp = add<RampBoundary>();
        var player = add<PlayerController>("Player");
        int stay()
        {
            trigger(ramp, "OnTriggerStay", player);
            return player.rampSpeedMod;
        }
        frame();
        // The first stay leaves the modifier at 0 and only the second sets it to 2.
        Assert.Equal((0, 2), (stay(), stay()));
        trigger(ramp, "OnTriggerExit", player);
        Assert.Equal(0, player.rampSpeedMod);
        Assert.Equal((0, 2), (stay(), stay()));
        // The test expects the modifier to be back at 0 within one frame of the player going
        // inactive.
        player.gameObject.SetActive(false);
        frame();
        Assert.Equal(0, player.rampSpeedMod);
    }
}
