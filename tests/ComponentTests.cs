/*
 * Checks single game components, either in a world that has been played or in a bare one: the wall
 * pieces around a built map, a light's flicker, where an item spawns, a trigger's sound and the
 * log echo. Play opens a world with an empty save, then runs Startup and then Play. The light test
 * instead resets to an empty world and builds its own objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ComponentTests
{
    static void Play()
    {
        TestWorld.OpenWith();
        Scenes.Startup();
        Scenes.Play();
    }

    [Fact]
    public void WallsLineTheBuiltMap()
    {
        Play();
        AdminWallController walls = AdminWallController.Instance;
        // Expected count is 2 * (30 / 5 + 1) + 20 / 5 + 1 = 2 * 7 + 5 = 19, for the 20 by 30 map
        // that the flow tests check.
        Assert.Equal(2 * (30 / 5 + 1) + 20 / 5 + 1, walls.transform.childCount);
        // The expected positions work out to 22.5 here, -31.7 for the down wall's y and 2.5 for
        // the fifteenth child's x.
        Assert.Equal(54.5f + 20 - 52, walls.RightWall.transform.position.x);
        Assert.Equal(-5f, walls.transform.GetChild(1).position.y);
        Assert.Equal(-30 - 2.5f + 0.8f, walls.downWall.transform.position.y);
        Assert.Equal(-2.5f + 5f, walls.transform.GetChild(14).position.x);
    }

    [Fact]
    public void LitLightFlickersUntilItGoesOut()
    {
        Engine.Reset();
        var lamp = new GameObject("Lamp");
        var fire = new GameObject("Fire").AddComponent<SpriteRenderer>();
        lamp.AddComponent<LightFault>();
        var lighter = lamp.AddComponent<LighterBehaviour>();
        lighter.fireEffect = new List<GameObject> { fire.gameObject };
        int dimFrames = 0;
        float lowest = 1f;
        // Stops at the first frame whose alpha is back at 1 after at least one dim frame, or after
        // 200 frames (4 seconds at 0.02 each).
        for (int frame = 0; frame < 200 && (dimFrames == 0 || fire.color.a < 1f); frame++)
        {
            Engine.RunFrame();
            lowest = Math.Min(lowest, fire.color.a);
            dimFrames += fire.color.a < 1f ? 1 : 0;
        }
        Assert.Equal(0f, lowest);
        // At 0.02 seconds a frame, the dim spell must last 38 to 42 frames.
        Assert.InRange(dimFrames * 0.02f, 0.76f, 0.84f);
        lighter.lightOn = false;
        for (int frame = 0; frame < 250; frame++)
        {
            Engine.RunFrame();
            Assert.Equal(1f, fire.color.a);
        }
    }

    [Fact]
    public void ItemSpawnsInTheBlockAtItsPosition()
    {
        Play();
        LevelController.currentUniLocationData.locationItems[0].Spawn(3.7f, 2.2f);
        // Position 3.7, 2.2 is expected in block 3, 2, so the fractions are dropped.
        Transform block = MapController.getBC(3, 2, false).transform;
        Assert.Equal("bone-0", block.GetChild(0).GetComponent<GuidForObject>().ItemGUIDString);
        Assert.Equal(block.position, block.GetChild(0).position);
    }

    [Fact]
    public void TriggerPlaysOneOfItsSoundsAndTheManTalks()
    {
        Play();
        var go = new GameObject("Man");
        var man = go.AddComponent<ManAudioController>();
        man.source = go.AddComponent<AudioSource>();
        man.source.enabled = false;
        man.sounds = new[] { AudioTypes.Talk };
        man.man = go.AddComponent<OnGroundCharacterController>();
        // SendMessage runs OnTriggerEnter2D on each script of go. No frame has run since these
        // components were added, so none of their Start methods has run yet.
        go.SendMessage("OnTriggerEnter2D", go.AddComponent<Collider2D>());
        Assert.True(man.source.enabled && man.source.isPlaying);
        Assert.Equal("Talk", man.source.clip.name);
        Assert.True(man.man.IsTalking);
    }

    [Fact]
    public void LogOutputHandlerEchoesThroughDebugLog()
    {
        Scenes.Open();
        List<string> logs = TestWorld.Capture();
        LogOutputHandler.HandleLog("echo");
        // Uses Unity's overloaded != operator, so a destroyed handler counts as missing.
        Assert.True(LogOutputHandler.instance != null);
        Assert.Equal(new[] { "Log: echo" }, logs);
    }
}
