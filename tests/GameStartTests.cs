/*
 * Checks one full game lifetime: the Init scene starts Lua, update_count rises by exactly one per
 * frame, event and pause callbacks reach Lua, and quitting releases the Lua VM.
 */
using System;
using LuaInterface;
using UnityEngine;
using Xunit;

public class GameStartTests
{
    [Fact]
    public void InitSceneStartsLuaRunsEveryFrameAndReleasesTheVmOnQuit()
    {
        Game.Start();
        Assert.True(Game.Logged("[lua] init_game 1"));
        int before = int.Parse(Game.Lua("return tostring(update_count)"));
        Game.Frames(3);
        Assert.Equal(before + 3, int.Parse(Game.Lua("return tostring(update_count)")));

        APP.EventManager.CallLuaFunc(EventNames.CALLBACK_NETWORK_PONG, "pong 7");
        Assert.True(Game.Logged("[lua] callback_network_pong pong 7"));
        PlayerLoop.ApplicationPause(true);
        Assert.True(Game.Logged("[lua] callback_on_application_pause true"));

        // The state is kept before Quit so that its native pointer can still be checked once the
        // game has quit.
        LuaState state = APP.LuaState;
        Game.Quit();
        Assert.Equal(IntPtr.Zero, state.L);
    }
}
