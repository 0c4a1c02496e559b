using System;
using LuaInterface;
using UnityEngine;
using Xunit;

/// <summary>
/// Fight members (J13) and balls, obstacles, coins, props and effects (J14) in the started game,
/// with models from the "bowling.ab" bundle.
/// </summary>
public class FightMemberTests
{
    private const string FM = "local fm = Singleton_FightManager.GetInstance() ";

    private static FightManager Manager => FightManager.GetInstance();

    private static T LuaValue<T>(string chunk)
    {
        APP.LuaState.DoString("function __member_chunk() " + chunk + " end");
        LuaFunction func = APP.LuaState.GetFunction("__member_chunk");
        func.BeginPCall();
        func.PCall();
        T result = func.CheckValue<T>();
        func.EndPCall();
        func.Dispose();
        return result;
    }

    private static FightMember Member(int id, float x = 0, float z = 0, string model = "Bowling/Hero")
    {
        return LuaValue<FightMember>(FM + string.Format("return fm:CreateFightMember({0}, '{1}', {2}, 0, {3}, 0, 0, 0)", id, model, x, z));
    }

    private static Collider BodyOf(FightMember member)
    {
        return member.GetMemberChild("Collider").GetComponent<Collider>();
    }

    private static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
    {
        Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + " got " + actual);
    }

    private static void Seconds(float seconds)
    {
        Game.Frames((int)Math.Ceiling(seconds / PlayerLoop.frameTime) + 1);
    }

    [Fact]
    public void MembersCreatedFromLuaReportTheirTriggersToLua()
    {
        Game.Start();
        try
        {
            FightMember hero = Member(71, 0, 0);
            FightMember monster = Member(72, 3, 0);
            Assert.Same(hero, LuaValue<FightMember>(FM + "return fm:GetFightMember('71Bowling/Hero')"));
            Assert.Equal("Hero(71)", hero.GetGameObject().name);
            Assert.Equal("member_father(Hero(71))", hero.GetGameObject().transform.parent.name);
            Near(new Vector3(3, 0, 0), monster.GetPosition());

            hero.SetNpcFlag(false);
            monster.SetNpcFlag(true);
            // Reports are throttled from time 0, so the game has run a while before a battle.
            Seconds(1);
            hero.GetMemberChild("Collider").SendMessage("OnTriggerEnter", BodyOf(monster));
            Assert.True(Game.Logged("[lua] callback_member_member_collision 71 72"));

            hero.SetLockWeaponTrigger(1);
            hero.GetMemberChild("Weapon").SendMessage("OnTriggerEnter", BodyOf(monster));
            Assert.True(Game.Logged("[lua] callback_weapon_member_collision 71 72"));

            hero.PlayAnimation("attack", 200);
            Assert.Equal(2f, hero.GetGameObject().GetComponentInChildren<Animator>().speed);
            Seconds(0.1f);
            Assert.True(Game.Logged("[lua] callback_member_animation 71"));

            hero.PlayAudio("hero_walk", true);
            AudioSource audio = hero.GetGameObject().GetComponent<AudioSource>();
            Assert.Equal("hero_walk", audio.clip.name);
            Assert.True(audio.isPlaying);
        }
        finally
        {
            Game.Lua(FM + "fm:Release() return ''");
        }
        Assert.Null(Manager.GetFightMember("71Bowling/Hero"));
    }
}
