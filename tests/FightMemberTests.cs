/*
 * Drives FightManager members, bowling balls, obstacles, coins, props and effects through Lua,
 * then checks the Unity objects and the Lua callback lines written to Game.Log. Most Lua calls go
 * through LuaValue, which wraps a chunk in a temporary global function and reads its return value
 * back as a C# object, so a test holds the very instance Lua holds. Contacts are faked with
 * SendMessage on a member's child objects, and time moves only through Game.Frames or Seconds.
 * Each test that wraps its body in try/finally calls Release there, so an assertion failure still
 * clears the manager's members.
 */
using System;
using LuaInterface;
using UnityEngine;
using Xunit;

// Fight members; balls, obstacles, coins, props and effects; models from "bowling.ab".
public class FightMemberTests
{
    /// <summary>
    /// Prefix for chunks that need the manager: it binds the singleton to the local fm so the chunk
    /// can go straight on with fm:... calls, and the trailing space keeps the joined code apart.
    /// </summary>
    private const string FM = "local fm = Singleton_FightManager.GetInstance() ";

    /// <summary>
    /// C# access to the manager, used to read its maps directly and compare them with what Lua's fm
    /// returns.
    /// </summary>
    private static FightManager Manager => FightManager.GetInstance();

    /// <summary>
    /// Runs a Lua chunk and returns its first result converted to T. The chunk becomes the body of
    /// the global __member_chunk, which every call redefines, so only the latest chunk survives;
    /// BeginPCall/PCall/EndPCall run it as a protected call and CheckValue&lt;T&gt; reads the
    /// returned value.
    /// </summary>
    private static T LuaValue<T>(string chunk)
    {
        APP.LuaState.DoString("function __member_chunk() " + chunk + " end");
        LuaFunction func = APP.LuaState.GetFunction("__member_chunk");
        func.BeginPCall();
        func.PCall();
        T result = func.CheckValue<T>();
        func.EndPCall();
        // Frees the C# reference to the function; the Lua global stays until the next call
        // overwrites it.
        func.Dispose();
        return result;
    }

    /// <summary>
    /// Creates a member from Lua with x and z as the third and fifth arguments and zero for the
    /// rest; the manager keys it by id followed by model path, so id 71 with 'Bowling/Hero' is
    /// found as '71Bowling/Hero'.
    /// </summary>
    private static FightMember Member(int id, float x = 0, float z = 0, string model = "Bowling/Hero")
    {
        return LuaValue<FightMember>(FM + string.Format("return fm:CreateFightMember({0}, '{1}', {2}, 0, {3}, 0, 0, 0)", id, model, x, z));
    }

    private static Collider BodyOf(FightMember member)
    {
        // The body collider from the member's Collider child, handed to
        // OnTriggerEnter/OnTriggerStay messages as the other party of a faked contact.
        return member.GetMemberChild("Collider").GetComponent<Collider>();
    }

    private static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
    {
        // Compares by distance, within 0.01 units unless given, and puts both vectors in the
        // failure message.
        Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + " got " + actual);
    }

    private static void Seconds(float seconds)
    {
        // Runs at least the given time: the frame count is rounded up and one frame is added, e.g.
        // with a frame time of 0.25 s, Seconds(1) runs 1/0.25 = 4 plus 1, so 5 frames.
        Game.Frames((int)Math.Ceiling(seconds / PlayerLoop.frameTime) + 1);
    }

    private static int Count(string text)
    {
        // Counts lines containing the text anywhere, holding the lock on the log list; being a
        // substring test, 'collision 74 75' would also match a line with '74 750'.
        lock (Game.Log) return Game.Log.FindAll(line => line.Contains(text)).Count;
    }

    private static void TouchAt(float x, float y)
    {
        // Replaces the touches with one touch at this screen point; later calls move that touch,
        // which is how drags are built.
        Input.SetTouches(new Touch { position = new Vector2(x, y) });
    }

    private static int Hooks()
    {
        // Handlers on GameLoop.onUpdate, zero when the event is null; compared before and after
        // members come and go to see each one's update hook removed.
        return GameLoop.onUpdate == null ? 0 : GameLoop.onUpdate.GetInvocationList().Length;
    }

    private static void Release()
    {
        // Clears the manager's members from Lua; called in finally blocks so it runs even when an
        // assertion fails.
        Game.Lua(FM + "fm:Release() return ''");
    }

    [Fact]
    public void MembersCreatedFromLuaReportTheirTriggersToLua()
    {
        Game.Start();
        try
        {
            FightMember hero = Member(71, 0, 0);
            FightMember monster = Member(72, 3, 0);
            // Assert.Same shows the lookup by the id-plus-model key returns the same object
            // creation handed back.
            Assert.Same(hero, LuaValue<FightMember>(FM + "return fm:GetFightMember('71Bowling/Hero')"));
            // The model is named from the last part of the path and the id ('Hero' and 71 give
            // 'Hero(71)'), under a parent named member_father(...).
            Assert.Equal("Hero(71)", hero.GetGameObject().name);
            Assert.Equal("member_father(Hero(71))", hero.GetGameObject().transform.parent.name);

            // Hero is not flagged as an NPC and the monster is, the pairing used for
            // member-to-member reports throughout these tests.
            hero.SetNpcFlag(false);
            monster.SetNpcFlag(true);
            // Reports are throttled from time 0, so the game has run a while before a battle.
            Seconds(1);
            // Fakes the contact by messaging the hero's Collider child with the monster's body;
            // the Lua callback logs hero id then monster id.
            hero.GetMemberChild("Collider").SendMessage("OnTriggerEnter", BodyOf(monster));
            Assert.True(Game.Logged("[lua] callback_member_member_collision 71 72"));

            // The second argument is a speed in hundredths: 200 gives an Animator speed of 2.
            hero.PlayAnimation("attack", 200);
            Assert.Equal(2f, hero.GetGameObject().GetComponentInChildren<Animator>().speed);
            // The animation callback arrives within 0.1 s of the clip starting.
            Seconds(0.1f);
            Assert.True(Game.Logged("[lua] callback_member_animation 71"));

            // The clip is found by name and put on the AudioSource of the member's model, which
            // starts playing.
            hero.PlayAudio("hero_walk", true);
            AudioSource audio = hero.GetGameObject().GetComponent<AudioSource>();
            Assert.Equal("hero_walk", audio.clip.name);
            Assert.True(audio.isPlaying);
        }
        finally
        {
            Release();
        }
    }

    [Fact]
    public void LuaMovesTurnsAnimatesHitsBackAndDisposesAMemberThroughItsOwnMethods()
    {
        Game.Start();
        try
        {
            // Everything is done from Lua on the returned userdata, kept in the global lua_hero
            // for later chunks: created at 90 degrees about y, moved to (1,0,2), turned with
            // SetEulerAngles(0,45,0).
            FightMember hero = LuaValue<FightMember>(FM + "lua_hero = fm:CreateFightMember(21, 'Bowling/Hero', 0, 0, 0, 0, 90, 0) " +
                "lua_hero:SetPosition(1, 0, 2) lua_hero:SetEulerAngles(0, 45, 0) lua_hero:PlayAnimation('attack', 200) return lua_hero");
            Transform model = hero.GetGameObject().transform;
            // SetPosition moves the member's root, the model's parent, not the model itself.
            Near(new Vector3(1, 0, 2), model.parent.position);
            // The model ends at 135 degrees, the 90 of creation plus the 45 of SetEulerAngles.
            Assert.Equal(135f, model.eulerAngles.y, 3);
            Assert.Equal(2f, model.GetComponentInChildren<Animator>().speed);
            // GetColliderRect gives four points; C# formats the last one's x with the invariant
            // culture and three decimals so the text matches Lua's %.3f.
            Assert.Equal(FormattableString.Invariant($"4 {hero.GetColliderRect()[3].x:F3}"), Game.Lua("local r = lua_hero:GetColliderRect() return string.format('%d %.3f', r.Length, r[3].x)"));

            FightMember monster = Member(22, 3, 0);
            monster.SetNpcFlag(true);
            GameObject weapon = hero.GetMemberChild("Weapon");
            // The weapon child sits on the Body layer.
            Assert.Equal(LayerMask.NameToLayer("Body"), weapon.layer);
            // With the weapon trigger still locked a hit reports nothing; SetLockWeaponTrigger(1)
            // from Lua turns the reports on.
            weapon.SendMessage("OnTriggerEnter", BodyOf(monster));
            Assert.Equal(0, Count("callback_weapon_member_collision 21 22"));
            Game.Lua("lua_hero:SetLockWeaponTrigger(1) return ''");
            weapon.SendMessage("OnTriggerEnter", BodyOf(monster));
            Assert.Equal(1, Count("callback_weapon_member_collision 21 22"));

            Vector3 before = model.position;
            // HitBack runs over time: 0.3 s later the model has moved 2 units along +z, the last
            // argument, from where it stood.
            Game.Lua("lua_hero:HitBack(1, 0, 0, 2) return ''");
            Seconds(0.3f);
            Near(before + new Vector3(0, 0, 2), model.position);
            // Kept before Dispose so their destruction can be checked; Unity's bool conversion of
            // a destroyed object is false.
            GameObject root = model.parent.gameObject;
            GameObject effects = hero.GetEffectObj();
            Game.Lua("lua_hero:Dispose() return ''");
            // Destruction happens at the end of the frame, so one frame must pass before these
            // checks.
            Game.Frames(1);
            Assert.Null(hero.GetGameObject());
            Assert.False(root);
            Assert.False(effects);
        }
        finally
        {
            Release();
        }
    }

    [Fact]
    public void MembersAreKeyedByIdAndModelJoinedAndDeletingUnhooksThem()
    {
        Game.Start();
        // Baseline of update handlers before this test's members; there is no try/finally, so the
        // members are disposed one by one.
        int hooks = Hooks();
        // The aim line's bundle is not loaded yet for a model from another bundle.
        FightMember stage = Member(70, 0, 0, "UIModel/Stage");
        // Creating one member adds exactly one handler.
        Assert.Equal(hooks + 1, Hooks());
        stage.Dispose();
        FightMember first = Member(73);
        // The id alone is not a key: Lua gets nil for '73'.
        Assert.Equal("nil", Game.Lua(FM + "return tostring(fm:GetFightMember('73'))"));
        // Same id and model again: the new member takes over the key '73Bowling/Hero'.
        FightMember second = Member(73);
        Assert.Same(second, Manager.GetFightMember("73Bowling/Hero"));
        // DelFightMember removes the key's current member; the first member, displaced earlier but
        // never deleted, is still alive.
        Game.Lua(FM + "fm:DelFightMember('73Bowling/Hero') return ''");
        Game.Frames(1);
        Assert.Null(Manager.GetFightMember("73Bowling/Hero"));
        Assert.True(first.GetGameObject() != null);
        // Disposing the displaced member removes its hook as well, back to the baseline.
        first.Dispose();
        Game.Frames(1);
        Assert.Equal(hooks, Hooks());
    }

    [Fact]
    public void TriggerReportsAreThrottledLockedAndSkipTheMemberItself()
    {
        Game.Start();
        try
        {
            FightMember hero = Member(74);
            FightMember monster = Member(75, 3, 0);
            monster.SetNpcFlag(true);
            // Trigger obstacle 76 at (0,0,2) with scale 1 on each axis.
            FightObstacle gate = Manager.CreateTriggerObstacle("Bowling/Gate", 76, 0, 0, 2, 1, 1, 1);
            GameObject body = hero.GetMemberChild("Collider");
            // One second past start gets past the first throttle window.
            Seconds(1);
            // Enter then Stay at the same moment give a single report for the pair.
            body.SendMessage("OnTriggerEnter", BodyOf(monster));
            body.SendMessage("OnTriggerStay", BodyOf(monster));
            Assert.Equal(1, Count("callback_member_member_collision 74 75"));
            // The obstacle's collider gives a member-obstacle report, member id first.
            body.SendMessage("OnTriggerEnter", gate.GetGameObject().GetComponent<Collider>());
            Assert.Equal(1, Count("callback_member_obstacle_collision 74 76"));
            // A second later the throttle lets a Stay through again.
            Seconds(1);
            body.SendMessage("OnTriggerStay", BodyOf(monster));
            Assert.Equal(2, Count("callback_member_member_collision 74 75"));
            // SetLockTrigger(1) silences body reports even after the throttle time has passed.
            hero.SetLockTrigger(1);
            Seconds(1);
            body.SendMessage("OnTriggerEnter", BodyOf(monster));
            Assert.Equal(2, Count("callback_member_member_collision 74 75"));

            // The weapon starts with its reports off.
            GameObject weapon = hero.GetMemberChild("Weapon");
            weapon.SendMessage("OnTriggerEnter", BodyOf(monster));
            Assert.Equal(0, Count("callback_weapon_member_collision 74 75"));
            // SetLockWeaponTrigger switches the weapon object off at 0 and on at 1; at 1 reports
            // resume.
            hero.SetLockWeaponTrigger(0);
            Assert.False(weapon.activeSelf);
            hero.SetLockWeaponTrigger(1);
            Assert.True(weapon.activeSelf);
            // A contact with its own member's body is skipped, and Enter then Stay on the monster
            // counts once.
            weapon.SendMessage("OnTriggerEnter", BodyOf(hero));
            weapon.SendMessage("OnTriggerEnter", BodyOf(monster));
            weapon.SendMessage("OnTriggerStay", BodyOf(monster));
            Assert.Equal(0, Count("callback_weapon_member_collision 74 74"));
            Assert.Equal(1, Count("callback_weapon_member_collision 74 75"));
            // After 0.5 s a weapon Stay is reported again, so the weapon's throttle is no longer
            // than that.
            Seconds(0.5f);
            weapon.SendMessage("OnTriggerStay", BodyOf(monster));
            Assert.Equal(2, Count("callback_weapon_member_collision 74 75"));
        }
        finally
        {
            Release();
        }
    }

    [Fact]
    public void HitBackDieFlyAndSequencesMoveTheModel()
    {
        Game.Start();
        try
        {
            FightMember hero = Member(77);
            Transform model = hero.GetGameObject().transform;
            // Two hit backs before any frame runs: the end position (0,0,2) is what the second one
            // alone gives, 2 units along +z.
            hero.HitBack(0, 0, -1, 2);
            hero.HitBack(0, 0, 5, 2);
            Seconds(0.3f);
            Near(new Vector3(0, 0, 2), model.position);

            // A collider tagged Wall entering the body trigger stops a running hit back where it
            // is.
            GameObject wall = new GameObject("Wall");
            wall.tag = "Wall";
            wall.AddComponent<BoxCollider>();
            hero.HitBack(0, 0, 1, 4);
            Game.Frames(2);
            hero.GetMemberChild("Collider").SendMessage("OnTriggerEnter", wall.GetComponent<Collider>());
            float stopped = model.position.z;
            Seconds(0.3f);
            // The 4-unit hit back from z=2 was cut short: it stopped between 2 and 6 and moves no
            // further.
            Assert.True(stopped > 2 && stopped < 6);
            Assert.Equal(stopped, model.position.z);
            UnityEngine.Object.Destroy(wall);

            FightMember body = Member(78);
            Transform corpse = body.GetGameObject().transform;
            // The corpse rises and falls while it travels; the highest y over 25 frames is sampled
            // since the peak frame isn't known.
            body.SetDieFly(1, 0, 0, 2, 3, 5, 0.5f, 2);
            float peak = 0;
            for (int i = 0; i < 25; i++)
            {
                Game.Frames(1);
                peak = Math.Max(peak, corpse.position.y);
            }
            Assert.True(peak >= 1.9f && peak <= 3f, "peak " + peak);
            // The fly ends on the ground at (-4,0,0).
            Near(new Vector3(-4, 0, 0), corpse.position);

            // A built sequence does nothing until PlaySequence: the position holds through 0.5 s.
            body.InitSequence();
            body.AddMove(1, 0, 0.2f, 3);
            body.AddScale(2, 0.2f);
            Seconds(0.5f);
            Near(new Vector3(-4, 0, 0), corpse.position);
            body.PlaySequence();
            Seconds(0.5f);
            // Once played, the move carries the corpse 3 units along +x, from -4 to -1, and the
            // scale step reaches 2 on every axis.
            Near(new Vector3(-1, 0, 0), corpse.position);
            Near(new Vector3(2, 2, 2), body.GetScale());
            // The jump ends 2 units further along z, at (-1,0,2).
            body.DoJump(0, 0, 2, 0.3f, 1);
            Seconds(0.4f);
            Near(new Vector3(-1, 0, 2), corpse.position);
        }
        finally
        {
            Release();
        }
    }

    [Fact]
    public void TouchDragsDriveTheBowlingControlAndTheCharacterControl()
    {
        Game.Start();
        try
        {
            // A ball member at (0,0,10), in view of the main camera.
            FightMember bowler = Member(80, 0, 10, "Bowling/Ball");
            Transform ball = bowler.GetGameObject().transform;
            // SetMaxLeftRight(3) bounds the sideways move; the check below allows up to 3.5.
            bowler.SetMaxLeftRight(3);
            bowler.SetBowlingTouch(true, 0);
            // Touches start on the ball's screen point, so the drag is measured from there.
            Vector3 at = Camera.main.WorldToScreenPoint(ball.position);
            TouchAt(at.x, at.y);
            Game.Frames(2);
            // A touch that hasn't moved leaves state 0; 100 pixels to the right make it 1, and a
            // further drag moves the ball right within the bound.
            Assert.Equal(0, bowler.GetBowlingTouchState());
            TouchAt(at.x + 100, at.y);
            Game.Frames(1);
            Assert.Equal(1, bowler.GetBowlingTouchState());
            TouchAt(at.x + 200, at.y);
            Game.Frames(10);
            Assert.True(ball.position.x > 0 && ball.position.x <= 3.5f, "x " + ball.position.x);

            bowler.SetBowlingTouch(true, 0);
            at = Camera.main.WorldToScreenPoint(ball.position);
            TouchAt(at.x, at.y);
            Game.Frames(2);
            // A drag of 60 pixels down gives state 2 instead, and 120 pixels tilt the ball's
            // parent 12 degrees about x.
            TouchAt(at.x, at.y - 60);
            Game.Frames(2);
            Assert.Equal(2, bowler.GetBowlingTouchState());
            TouchAt(at.x, at.y - 120);
            Game.Frames(2);
            Assert.Equal(12f, ball.parent.localEulerAngles.x, 3);
            // After SetBowlingTouch(false, 2) and re-enabling with 0, a sideways drag leaves the
            // state at 0.
            bowler.SetBowlingTouch(false, 2);
            bowler.SetBowlingTouch(true, 0);
            at = Camera.main.WorldToScreenPoint(ball.position);
            TouchAt(at.x, at.y);
            Game.Frames(2);
            TouchAt(at.x + 100, at.y);
            Game.Frames(3);
            Assert.Equal(0, bowler.GetBowlingTouchState());

            FightMember hero = Member(81);
            Transform model = hero.GetGameObject().transform;
            // Speed 6 and a touch offset of (100, 0) walk the hero along +x to about 2 in ten
            // frames, turn the Character child toward +x and loop the walk clip.
            hero.SetSpeed(6);
            hero.TouchBegin(100, 0);
            Game.Frames(10);
            Assert.Equal(2f, model.position.x, 1);
            Assert.True(hero.GetMemberChild("Character").transform.forward.x > 0.5f);
            AudioSource audio = model.GetComponent<AudioSource>();
            Assert.Equal("hero_walk", audio.clip.name);
            Assert.True(audio.loop);
            // TouchEnd stops the walk at once and clears the clip.
            hero.TouchEnd();
            float x = model.position.x;
            Game.Frames(5);
            Assert.Equal(x, model.position.x);
            Assert.Null(audio.clip);
        }
        finally
        {
            // Touches are cleared in finally so no later test sees a lingering touch.
            Input.SetTouches();
            Release();
        }
    }

    [Fact]
    public void ChildrenModelsNodesAimLineAndGhostTrail()
    {
        Game.Start();
        try
        {
            FightMember hero = Member(82);
            Transform character = hero.GetMemberChild("Character").transform;
            // CreateNode adds an empty child named Hand under the Character child.
            hero.CreateNode("Hand", "Character");
            Transform hand = character.Find("Hand");
            Assert.NotNull(hand);
            // The model is instantiated under Hand with Unity's (Clone) name.
            hero.CreateModel("Bowling/Coin", "Hand");
            Transform coin = hand.Find("Coin(Clone)");
            Assert.NotNull(coin);
            // A second CreateModel with the same path, while the first exists, adds nothing.
            hero.CreateModel("Bowling/Coin", "Hand");
            Assert.Equal(1, hand.childCount);
            // After SetModelActive(..., false, true), CreateModel makes a new instance and a frame
            // later the old one is gone: one child, not the first.
            hero.SetModelActive("Bowling/Coin", false, true);
            hero.CreateModel("Bowling/Coin", "Hand");
            Game.Frames(1);
            Assert.Equal(1, hand.childCount);
            Assert.NotSame(coin, hand.GetChild(0));

            GameObject badge = new GameObject("Badge");
            // AddChild parents the object under the named member child; RemoveChild returns it to
            // the scene root.
            hero.AddChild(badge, "Bullet", false);
            Assert.Same(hero.GetMemberChild("Bullet").transform, badge.transform.parent);
            hero.RemoveChild(badge);
            Assert.Null(badge.transform.parent);
            hero.UpdateAroundChild();
            // UpdateAroundChild sets the fourth child of Around to 135 degrees about y.
            Assert.Equal(135f, hero.GetMemberChild("Around").transform.GetChild(3).localEulerAngles.y, 3);

            // An obstacle at (0,1.2,5), ahead of the member, for the line to run to.
            Manager.CreateFightObstacle(83, "Bowling/Pin", 0, 1.2f, 5);
            // In mode 'line' the points keep the start node's height and run along +z: 0.4 at the
            // first point, 4.8 at the third, short of the obstacle at 5.
            hero.CreateAimLine("Bowling/AimLine", "Bullet", 100, 0.2f, "line");
            LineRenderer line = hero.GetMemberChild("Bullet").GetComponentInChildren<LineRenderer>();
            Assert.True(line.enabled);
            // The prefab's Rigidbody goes at the end of the first frame, after a physics step or two.
            Near(new Vector3(0, 1.2f, 0.4f), line.GetPosition(0), 0.05f);
            Near(new Vector3(0, 1.2f, 4.8f), line.GetPosition(2), 0.05f);
            // In mode 'target' the third point is the aim position just set.
            hero.SetAimPosition(2, 0, 8);
            hero.CreateAimLine("Bowling/AimLine", "Bullet", 100, 0.2f, "target");
            Near(new Vector3(2, 0, 8), line.GetPosition(2));
            // ClearAimLine disables the renderer; the next CreateAimLine enables it again.
            hero.ClearAimLine();
            Assert.False(line.enabled);
            // Without the start node the line starts at the member and runs along its facing.
            Manager.CreateFightObstacle(84, "Bowling/Pin", 0, 0, 8);
            hero.CreateAimLine("Bowling/AimLine", "Muzzle", 100, 0.2f, "line");
            // The line stops at 7.8, short of the obstacle at z=8.
            Near(new Vector3(0, 0, 7.8f), line.GetPosition(2), 0.05f);

            // The trail's ghosts list fills while the trail is on and is empty one frame after it
            // is turned off.
            AboutVFXGhostTrail trail = hero.GetMemberChild("Body").GetComponent<AboutVFXGhostTrail>();
            hero.SetGhostTrail(true);
            Game.Frames(5);
            Assert.NotEmpty(trail.ghosts);
            hero.SetGhostTrail(false);
            Game.Frames(1);
            Assert.Empty(trail.ghosts);
        }
        finally
        {
            Release();
        }
    }

    [Fact]
    public void BallsAndObstaclesCreatedFromLuaReportTheirCollisionsToLua()
    {
        Game.Start();
        try
        {
            // A ball at (0,1,0), a pin tagged BallBottle at z=5, a speed cap of 6, and a drop with
            // z velocity 10.
            FightBowling ball = LuaValue<FightBowling>(FM + @"
                local ball = fm:CreateFightBowling(91, 'Bowling/Ball', 0, 1, 0)
                fm:CreateFightObstacle(92, 'Bowling/Pin', 0, 0, 5, 0, 0, 0, 'BallBottle')
                ball:SetMaxSpeed(6, 30)
                ball:Drop(0, 0, 10)
                return ball");
            Assert.Same(ball, Manager.GetFightBowling(91));
            GameObject pin = GameObject.Find("Pin(92)");
            Assert.Equal("BallBottle", pin.tag);
            // Drop sets the velocity directly; within three frames the cap brings it down to 6.
            Assert.Equal(10f, ball.GetRigidbodyVelocity().z);
            Game.Frames(3);
            Assert.Equal(6f, ball.GetRigidbodyVelocity().z);
            Assert.True(ball.GetPosition().z > 0.3f);

            // A hit on a BallBottle-tagged pin gives the ballbottle callback, ball id then pin id,
            // and Drop(0,0,0) does not stop further reports.
            ball.GetBowling().SendMessage("OnCollisionEnter", new Collision(pin.GetComponent<Collider>()));
            Assert.True(Game.Logged("[lua] callback_bowling_ballbottle_collision 91 92"));
            Game.Lua(FM + "fm:GetFightBowling(91):Drop(0, 0, 0) return ''");
            ball.GetBowling().SendMessage("OnCollisionEnter", new Collision(pin.GetComponent<Collider>()));
            Assert.Equal(2, Count("[lua] callback_bowling_ballbottle_collision 91 92"));
            // The pin's own collision handler reports the same pair as an obstacle collision.
            pin.SendMessage("OnCollisionEnter", new Collision(ball.GetBowling().GetComponent<Collider>()));
            Assert.True(Game.Logged("[lua] callback_bowling_obstacle_collision 91 92"));

            // The phantom ball follows 3 units off the real one along x.
            Game.Lua(FM + "fm:GetFightBowling(91):CreatePhantomBowling('Bowling/Ball') fm:GetFightBowling(91):SetPhantomBowlingFollow(true) return ''");
            GameObject phantom = GameObject.Find("Ball(Clone)");
            Assert.Equal(3f, Math.Abs(phantom.transform.position.x - ball.GetPosition().x), 3);

            // Alpha 0 was passed but the material's _MainColor shows (1,0,0,1) after a frame.
            Assert.Equal("BowlingMesh (UnityEngine.GameObject)", Game.Lua(FM + "local ball = fm:GetFightBowling(91) ball:SetColor(1, 0, 0, 0) return tostring(ball:GetChild('BowlingMesh'))"));
            Game.Frames(1);
            Assert.Equal(new Color(1, 0, 0, 1), ball.GetChild("BowlingMesh").GetComponent<MeshRenderer>().material.GetColor("_MainColor"));
            Vector3 from = ball.GetPosition();
            // One MoveLookAtPosition toward a point 10 along x and 10 along z moves the ball by
            // equal x and z steps, on the diagonal.
            Game.Lua(FM + string.Format("fm:GetFightBowling(91):MoveLookAtPosition({0}, {1}, {2}, 50) return ''", from.x + 10, from.y, from.z + 10));
            Vector3 step = ball.GetPosition() - from;
            Assert.True(step.x > 0 && Math.Abs(step.x - step.z) < 1e-3f, "step " + step);
        }
        finally
        {
            Release();
        }
    }

    [Fact]
    public void ObstaclesTakeTagLayerTriggerIconAndMaterialAndReportGroundOnlyWhenAllowed()
    {
        Game.Start();
        try
        {
            // A ball at rest whose collider serves as the other party.
            FightBowling ball = Manager.CreateFightBowling(94, "Bowling/Ball", 0, 0, 0);
            ball.Drop(0, 0, 0);
            Collider ballCollider = ball.GetBowling().GetComponent<Collider>();
            // The last three arguments become the local scale (2,2,2); the obstacle is a trigger
            // on the Obstacle layer.
            FightObstacle gate = Manager.CreateTriggerObstacle("Bowling/Gate", 93, 0, 0, 8, 2, 2, 2);
            GameObject gateObject = gate.GetGameObject();
            Assert.True(gateObject.GetComponent<Collider>().isTrigger);
            Assert.Equal(LayerMask.NameToLayer("Obstacle"), gateObject.layer);
            Near(new Vector3(2, 2, 2), gateObject.transform.localScale);
            // The gate reports the ball entering, ball id first.
            gateObject.SendMessage("OnTriggerEnter", ballCollider);
            Assert.True(Game.Logged("[lua] callback_bowling_obstacle_collision 94 93"));

            FightObstacle pin = LuaValue<FightObstacle>(FM + "lua_pin = fm:CreateFightObstacle(95, 'Bowling/Pin', 0, 0, 5) return lua_pin");
            GameObject ground = new GameObject("Floor");
            ground.tag = "Ground";
            Collider floor = ground.AddComponent<BoxCollider>();
            // The pin hitting a Ground-tagged object reports nothing until SetCanCollision(true);
            // then it reports with 0 in place of a ball id.
            pin.GetGameObject().SendMessage("OnCollisionEnter", new Collision(floor));
            Assert.False(Game.Logged("[lua] callback_bowling_obstacle_collision 0 95"));
            Game.Lua("lua_pin:SetCanCollision(true) return ''");
            pin.GetGameObject().SendMessage("OnCollisionEnter", new Collision(floor));
            Assert.True(Game.Logged("[lua] callback_bowling_obstacle_collision 0 95"));
            UnityEngine.Object.Destroy(ground);

            // CreateBallIcon returns a GameObject named after the obstacle's id, Icon(95).
            Assert.Equal("Icon(95) (UnityEngine.GameObject)", Game.Lua("lua_icon = lua_pin:CreateBallIcon('Bowling/Icon') return tostring(lua_icon)"));
            GameObject icon = GameObject.Find("Icon(95)");
            // ChangeBallIcon swaps in the sprite named star; ChangeBallMaterial puts the Gold
            // material on the pin.
            Game.Lua("lua_pin:ChangeBallIcon(lua_icon, 'Bowling/star') lua_pin:ChangeBallMaterial('Bowling/Gold') return ''");
            Assert.Equal("star", icon.GetComponent<SpriteRenderer>().sprite.name);
            Assert.Equal(new Color(1, 0.8f, 0, 1), pin.GetGameObject().GetComponent<MeshRenderer>().sharedMaterial.color);
            UnityEngine.Object.Destroy(icon);

            // An existing object made into a custom obstacle gets the Obstacle tag and a
            // CollisionEvent carrying its id.
            Game.Lua(FM + "local go = fm:CreateGameObject('Bowling/Pin', 0, 0, 12) fm:CreateCustomFightObstacle(96, go) return ''");
            GameObject rock = GameObject.Find("Pin(Clone)");
            Assert.Equal("Obstacle", rock.tag);
            Assert.Equal(96, rock.GetComponent<CollisionEvent>().id);
            // First corner of the pin's collider rect, as Lua prints it with %g.
            Assert.Equal("0.2 -0.75 5.2", Game.Lua("local r = lua_pin:GetColliderRect() return string.format('%g %g %g', r[0].x, r[0].y, r[0].z)"));
            // Custom obstacles made from a coin and from a ball both return their ids; the message
            // checked next is logged during these creations.
            Assert.Equal("97 98", Game.Lua(FM + "local bare = fm:CreateCustomFightObstacle(97, fm:CreateGameObject('Bowling/Coin', 0, 0, 14)) " +
                "local ball = fm:CreateCustomFightObstacle(98, fm:CreateGameObject('Bowling/Ball', 0, 0, 16)) return bare:GetId() .. ' ' .. ball:GetId()"));
            Assert.True(Game.Logged("刚体碰撞缺少碰撞器capsuleCollider"));
            GameObject creator = new GameObject("Creator");
            // An ObstacleCreator with an index name has Lua asked, a frame later, to create that
            // custom obstacle.
            creator.AddComponent<ObstacleCreator>().obstacleIndex = "rock";
            Game.Frames(1);
            Assert.True(Game.Logged("[lua] callback_create_custom_obstacle rock"));
            UnityEngine.Object.Destroy(creator);
        }
        finally
        {
            Release();
        }
    }

    [Fact]
    public void FreeCoinsAreReusedAndNewCoinsTakeTheNextId()
    {
        Game.Start();
        try
        {
            FightCoin first = LuaValue<FightCoin>(FM + "lua_coin = fm:CreateFightCoin('Bowling/Coin', 1, 0, 0) return lua_coin");
            FightCoin second = LuaValue<FightCoin>(FM + "return fm:CreateFightCoin('Bowling/Coin', 2, 0, 0)");
            // The id is read from the name Coin(n); the second coin takes n+1.
            int id = int.Parse(first.GetGameObject().name.Split('(', ')')[1]);
            Assert.Equal("Coin(" + (id + 1) + ")", second.GetGameObject().name);
            // Dispose makes the coin inactive and free for reuse.
            Assert.Equal("false", Game.Lua("lua_coin:Dispose() return tostring(lua_coin:IsAvtive())"));
            // The next create reuses the freed coin, same object, placed at (5,0,0); the one after
            // takes n+2, so reuse spends no id.
            FightCoin again = LuaValue<FightCoin>(FM + "return fm:CreateFightCoin('Bowling/Coin', 5, 0, 0)");
            Assert.Same(first, again);
            Near(new Vector3(5, 0, 0), again.GetPosition());
            FightCoin third = LuaValue<FightCoin>(FM + "return fm:CreateFightCoin('Bowling/Coin', 6, 0, 0)");
            Assert.Equal("Coin(" + (id + 2) + ")", third.GetGameObject().name);

            GameObject target = new GameObject("Pocket");
            target.transform.position = new Vector3(2, 0, 4);
            // After 0.6 s of a move with 0.1 the coin has arrived and freed itself.
            third.MoveToTarget(target, 0, 0, 0, 0.1f);
            Seconds(0.6f);
            Assert.True(third.CheckIsFree());
            Assert.False(third.IsAvtive());
            // Disposing mid-move and creating again gives the same coin back, and the old move
            // does not free it: still active 0.6 s later.
            again.MoveToTarget(target, 0, 0, 0, 0.1f);
            again.Dispose();
            Assert.Same(again, Manager.CreateFightCoin("Bowling/Coin", 7, 0, 0));
            Seconds(0.6f);
            Assert.True(again.IsAvtive());

            // A prop ends at the target plus the given offset, (0,1,0) lifting it one unit, and
            // stays active.
            FightProp prop = LuaValue<FightProp>(FM + "lua_prop = fm:CreateFightProp('Bowling/Coin', 0, 0, 0) return lua_prop");
            prop.MoveToTarget(target, 0, 0, 0, 0.1f);
            Seconds(0.6f);
            Near(target.transform.position, prop.GetPosition());
            prop.MoveToTarget(target, 0, 1, 0, 0.1f);
            Seconds(0.6f);
            Near(target.transform.position + Vector3.up, prop.GetPosition());
            prop.MoveToTarget(target, 0, 0, 0, 0.1f);
            // Dispose marks the prop free; ReInit makes it active at (1,1,1), and the move started
            // before Dispose doesn't pull it away.
            Assert.Equal("true true 1 1 1", Game.Lua("lua_prop:Dispose() local free = lua_prop:CheckIsFree() lua_prop:ReInit(1, 1, 1) " +
                "local p = lua_prop:GetPosition() return string.format('%s %s %g %g %g', tostring(free), tostring(lua_prop:IsAvtive()), p.x, p.y, p.z)"));
            Seconds(0.6f);
            Near(new Vector3(1, 1, 1), prop.GetPosition());
            prop.Dispose();
            UnityEngine.Object.Destroy(target);
        }
        finally
        {
            Release();
        }
    }

    [Fact]
    public void EffectsPlayOnceLoopOrOnTheCameraAndStopOrReleaseThemselves()
    {
        Game.Start();
        // A once effect plays at once with a delete time of 0.5 s.
        FightEffect once = LuaValue<FightEffect>(FM + "lua_once = fm:CreateFightEffect('Bowling/Effect', 1, 2, 3, 0, 0, 0, 'once') return lua_once");
        Assert.True(once.IsPlaying());
        Assert.Equal(0.5f, once.getDeleteTime());
        Near(new Vector3(1, 2, 3), once.GetPosition());
        // After setAutoRelease both effects lose their GameObject within 0.6 s, including one
        // built by Initialize around an existing object.
        Game.Lua("lua_once:setAutoRelease() return ''");
        Game.Lua(FM + "lua_held = FightEffect.New() lua_held:Initialize('Bowling/Effect', fm:CreateGameObject('Bowling/Pin', 0, 0, 0), 0.5) lua_held:setAutoRelease() return ''");
        Seconds(0.6f);
        Assert.Equal("nil", Game.Lua("return tostring(lua_once:GetGameObject())"));
        Assert.Equal("nil", Game.Lua("return tostring(lua_held:GetGameObject())"));

        // A loop effect has delete time -1 and is kept per path: creating it again returns the
        // same one.
        FightEffect loop = LuaValue<FightEffect>(FM + "return fm:CreateLoopEffect('Bowling/Effect', 0, 0, 0, 0, 0, 0)");
        Assert.Equal(-1f, loop.getDeleteTime());
        Assert.Same(loop, LuaValue<FightEffect>(FM + "return fm:CreateLoopEffect('Bowling/Effect', 4, 0, 0, 0, 0, 0)"));
        // StopLoopEffect(false) stops it but keeps it for reuse; with true it is destroyed and the
        // next create builds a new one.
        Game.Lua(FM + "fm:StopLoopEffect('Bowling/Effect', false) return ''");
        Seconds(0.6f);
        Assert.False(loop.IsPlaying());
        Assert.Same(loop, LuaValue<FightEffect>(FM + "return fm:CreateLoopEffect('Bowling/Effect', 0, 0, 0, 0, 0, 0)"));
        Assert.True(loop.IsPlaying());
        Game.Lua(FM + "fm:StopLoopEffect('Bowling/Effect', true) return ''");
        Game.Frames(1);
        Assert.Null(loop.GetGameObject());
        FightEffect fresh = LuaValue<FightEffect>(FM + "return fm:CreateLoopEffect('Bowling/Effect', 0, 0, 0, 0, 0, 0)");
        Assert.NotSame(loop, fresh);
        Game.Lua(FM + "fm:StopLoopEffect('Bowling/Effect', true) return ''");

        // A camera effect is parented to the main camera's transform.
        FightEffect onCamera = LuaValue<FightEffect>(FM + "return fm:CreateCameraEffect('Bowling/Effect', 0, 0, 2, 0, 0, 0, '')");
        Assert.Same(Camera.main.transform, onCamera.GetGameObject().transform.parent);
        Near(new Vector3(0, 0, 2), onCamera.GetPosition());
        onCamera.Dispose();
    }
}
