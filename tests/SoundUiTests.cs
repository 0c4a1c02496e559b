/*
 * Tests the fight sound manager, the UI manager, its bundle-backed loaders and its tweens in a
 * running player, calling them from Lua and directly from C#. Game.Frames advances the player so
 * clips finish, tweens run and released objects are destroyed. Audio sources are found by name
 * under GameLoader and panels or models through FairyGUI and the scene. Since the player and
 * singletons persist across tests, tests that move the camera or GRoot, load bundles or open
 * panels put them back, unload or release them before returning.
 */
using System;
using System.Linq;
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using Xunit;

public class SoundUiTests
{
    // Each test makes its own manager, so state left by other tests (singletons persist) is not shared.
    static void LuaRun(string chunk)
    {
        // Game.Lua is used here for its returned string; appending return '' gives chunks made
        // only of statements an empty result.
        Game.Lua(chunk + " return ''");
    }

    static AudioSource LastSource(string name)
    {
        Transform loader = GameObject.Find("GameLoader").transform;
        AudioSource found = null;
        // Keeps the last child with the name, so when earlier managers left sources with the same
        // name the newest is returned; null when there is none.
        for (int i = 0; i < loader.childCount; i++)
        {
            if (loader.GetChild(i).name == name)
            {
                found = loader.GetChild(i).GetComponent<AudioSource>();
            }
        }
        return found;
    }

    static int LogCount(string text)
    {
        // Counts every log line containing text rather than lines since a mark, so callers compare
        // a count taken before with one taken after.
        lock (Game.Log) return Game.Log.Count(line => line.Contains(text));
    }

    [Fact]
    public void LuaPlaysPooledEffectsAndLoopingMusicFromTheSoundBundle()
    {
        Game.Start();
        // Init(2) gives a pool of two effect sources, named AudioSource1 and AudioSource2, besides
        // the BgmAudioSource that plays the music.
        LuaRun("sound_test = FightMusicManager.New() sound_test:Init(2) sound_test:LoadAudioBundle('Sound/hit')" +
               " sound_test:PlayBgm('Sound/bgm') sound_test:Play('Sound/hit') sound_test:Play('Sound/bighit')");
        // 'hit' reads 2 while one hit and one bighit play, and 1 once the hit clip ends while
        // bighit still plays, so the lookup also counts bighit.
        Assert.Equal("2", Game.Lua("return tostring(sound_test:GetIsPlaying('hit'))"));
        Assert.True(LastSource("BgmAudioSource").isPlaying);
        Assert.NotNull(LastSource("AudioSource2"));

        Game.Frames(16);
        Assert.Equal("1", Game.Lua("return tostring(sound_test:GetIsPlaying('hit'))"));
        Assert.Equal("1", Game.Lua("return tostring(sound_test:GetIsPlaying('bighit'))"));
        // After 75 more frames every effect has ended while the looping music still plays.
        Game.Frames(75);
        Assert.Equal("0", Game.Lua("return tostring(sound_test:GetIsPlaying('hit'))"));
        Assert.True(LastSource("BgmAudioSource").isPlaying);

        // Two frames pass so Update runs after StopBgm and leaves the music stopped.
        LuaRun("sound_test:StopBgm() sound_test:UnloadAudioBundle('Sound/hit')");
        Game.Frames(2);
        Assert.False(LastSource("BgmAudioSource").isPlaying);
    }

    [Fact]
    public void FullPoolDropsEffectsAndFinishedSourcesAreReused()
    {
        Game.Start();
        FightMusicManager music = new FightMusicManager();
        music.Init(1);
        music.LoadAudioBundle("Sound/pool");
        // With a pool of one, the second effect is dropped because the only source is still busy.
        music.Play("Sound/hit");
        music.Play("Sound/bighit");
        Assert.Equal(1, music.GetIsPlaying("hit"));
        Assert.Equal(0, music.GetIsPlaying("bighit"));

        Game.Frames(16);
        Assert.Equal(0, music.GetIsPlaying("hit"));
        // Once the hit clip ends its source is reused, so AudioSource1 now holds bighit.
        music.Play("Sound/bighit");
        Assert.Equal(1, music.GetIsPlaying("bighit"));
        Assert.Equal("bighit", LastSource("AudioSource1").clip.name);
        music.UnloadAudioBundle("Sound/pool");
    }

    [Fact]
    public void FailedClipLoadsAreCachedAndBundlesAreTrackedByName()
    {
        Game.Start();
        FightMusicManager music = new FightMusicManager();
        music.Init(1);
        // Loading the same bundle twice is accepted, as bundles are tracked by name.
        music.LoadAudioBundle("Sound/cache");
        music.LoadAudioBundle("Sound/cache");
        int before = LogCount("LoadClip Sound/none");
        music.Play("Sound/none");
        music.Play("Sound/none");
        music.PlayBgm("Sound/none");
        // The failed load is logged once; later Play and PlayBgm calls for the same path use the
        // cached failure instead of loading again.
        Assert.Equal(before + 1, LogCount("LoadClip Sound/none"));
        Assert.Equal(0, music.GetIsPlaying("none"));

        music.UnloadAudioBundle("Sound/cache");
        music.UnloadAudioBundle("Sound/cache");
        // Two unloads leave no sound.ab bundle, and playing a clip from it afterwards plays
        // nothing.
        Assert.Null(APP.ABResources.GetAssetBundle("sound.ab"));
        music.Play("Sound/hit");
        Assert.Equal(0, music.GetIsPlaying("hit"));
    }

    [Fact]
    public void SwitchesMuteThroughVolumeAndSoundOffSkipsEffects()
    {
        Game.Start();
        FightMusicManager music = new FightMusicManager();
        music.Init(1);
        music.LoadAudioBundle("Sound/switch");
        music.PlayBgm("Sound/bgm");
        AudioSource bgm = LastSource("BgmAudioSource");
        AudioSource effect = LastSource("AudioSource1");

        // The switches mute through volume: the music keeps playing at volume 0, and with sound
        // off Play adds no effect.
        music.SetBgmSwitch(false);
        music.SetSoundSwitch(false);
        music.Play("Sound/hit");
        Assert.Equal(0, music.GetIsPlaying("hit"));
        Assert.Equal(0f, bgm.volume);
        Assert.Equal(0f, effect.volume);
        Assert.True(bgm.isPlaying);

        music.SetBgmSwitch(true);
        music.SetSoundSwitch(true);
        // Switching back on restores 0.8 for the music and 1 for effects.
        Assert.Equal(0.8f, bgm.volume);
        Assert.Equal(1f, effect.volume);
        music.Play("Sound/hit");
        Assert.Equal(1, music.GetIsPlaying("hit"));

        // Music stopped from outside is restarted by the next Update; StopBgm keeps it stopped.
        bgm.Stop();
        Game.Frames(1);
        Assert.True(bgm.isPlaying);
        music.StopBgm();
        Game.Frames(1);
        Assert.False(bgm.isPlaying);
        music.UnloadAudioBundle("Sound/switch");
    }

    [Fact]
    public void LuaPlaysFightBackgroundMusicFromResources()
    {
        Game.Start();
        // Fight music goes to the main camera's AudioSource and is loaded from Resources.
        AudioSource background = Camera.main.GetComponent<AudioSource>();
        LuaRun("FightManager.New():PlayBackgroundMusic('fight_bgm', true)");
        Assert.Equal("fight_bgm", background.clip.name);
        Assert.True(background.loop);
        Game.Frames(100);
        Assert.True(background.isPlaying);

        // A missing name clears the clip and leaves the source stopped.
        LuaRun("FightManager.New():PlayBackgroundMusic('no_such_music', false)");
        Assert.Null(background.clip);
        Assert.False(background.isPlaying);
    }

    [Fact]
    public void PanelsAreBuiltFromTheirPackageCachedAndHiddenOrReleased()
    {
        Game.Start();
        Assert.Equal("false", Game.Lua("return tostring(Singleton_UIManager.GetInstance().IsDisposed)"));
        UIManager ui = new UIManager();
        // The panel is a direct child of GRoot, as wide as the screen, and its GameObject is on
        // layer 5.
        GComponent main = ui.CreateUIToPanel("Main");
        Assert.Same(GRoot.inst, main.parent);
        Assert.Equal(Screen.width, main.width);
        Assert.Equal(5, GameObject.Find("Main").layer);

        // Hiding without release keeps the cached panel; asking for it again returns the same
        // object and shows it.
        ui.HidePanel("Main", false);
        Assert.False(main.visible);
        Assert.Same(main, ui.CreateUIToPanel("Main"));
        Assert.True(main.visible);

        // Releasing disposes the panel on the next frame, after which a request builds a new one.
        ui.HidePanel("Main", true);
        Game.Frames(1);
        Assert.True(main.isDisposed);
        GComponent again = ui.CreateUIToPanel("Main");
        Assert.NotSame(main, again);
        // Hiding an unknown name is ignored, and a name with no package gives null.
        ui.HidePanel("Unknown", true);
        ui.HidePanel("Main", true);
        Game.Frames(1);
        Assert.Null(ui.CreateUIToPanel("NoPackage"));
    }

    [Fact]
    public void RegisteredLoadersFillPackageLoadersFromBundles()
    {
        Game.Start();
        UIManager ui = new UIManager();
        GComponent main = ui.CreateUIToPanel("Main");

        GLoader icon = main.GetChild("icon").asLoader;
        // Package loaders are created as LoaderFromAB; the icon's texture is cached in
        // _textureDict under the icon name and comes from the icons_atlas texture.
        Assert.IsType<LoaderFromAB>(icon);
        Assert.NotNull(icon.texture);
        Assert.Same(icon.texture, UIManager.GetInstance()._textureDict["coin"]);
        Assert.Equal("icons_atlas", icon.texture.nativeTexture.name);

        GLoader other = new LoaderFromAB();
        other.url = "UIIcons/coin";
        Assert.Same(icon.texture, other.texture);
        // A missing icon leaves the texture null and adds nothing to the cache.
        other.url = "UIIcons/missing";
        Assert.Null(other.texture);
        Assert.False(UIManager.GetInstance()._textureDict.ContainsKey("missing"));

        GLoader3D model = main.GetChild("model").asLoader3D;
        // The 3D loader wraps the Ball model at scale 100 and local z 1000.
        Assert.IsType<LoaderFromAB3D>(model);
        Assert.Equal("Ball", model.wrapTarget.name);
        Assert.Equal(new Vector3(100, 100, 100), model.wrapTarget.transform.localScale);
        Assert.Equal(1000f, model.wrapTarget.transform.localPosition.z);
        ui.HidePanel("Main", true);
        Game.Frames(1);
    }

    [Fact]
    public void ModelsGoIntoTheNamedNodeAndAnimateAndTakeForces()
    {
        Game.Start();
        UIManager ui = new UIManager();
        APP.ABResources.LoadBundle("uimodel.ab");
        GameObject stage = UnityEngine.Object.Instantiate(GameObjectHelper.GetObjectInABPaths("UIModel", new[] { "Stage" }));
        // The model is placed under the named child of the stage at local origin.
        ui.CreateModelToUIObject(stage, "UIModel/Ball", "node");
        Transform node = stage.transform.Find("node");
        Assert.Equal(1, node.childCount);
        GameObject ball = node.GetChild(0).gameObject;
        Assert.Equal(Vector3.zero, ball.transform.localPosition);

        // The scale calls multiply: x becomes 2·2 = 4 and y and z become 2·1 = 2, which also shows
        // the model starts at unit scale.
        ui.SetFUI3DObjectScale(ball, 2, 2, 2);
        ui.SetFUI3DObjectScale(ball, 2, 1, 1);
        Assert.Equal(new Vector3(4, 2, 2), ball.transform.localScale);
        ui.PlayUI3DObjectAnim(ball, "roll", 0.5f);
        Assert.True(ball.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("roll"));

        Rigidbody rb = ball.GetComponent<Rigidbody>();
        // Gravity is off so the only change in velocity comes from the added force.
        rb.useGravity = false;
        Assert.Equal(0f, ui.GetVelocityMagnitude(ball));
        ui.RigidbodyAddForce(ball, 0, 3, 4);
        Game.Frames(2);
        // The force (0, 3, 4) has magnitude 5, and one fixed step of it gives a speed of
        // 5·fixedDeltaTime/mass.
        Assert.Equal(5f * Time.fixedDeltaTime / rb.mass, ui.GetVelocityMagnitude(ball), 4);
        // Asking the stage instead of the ball returns -1.
        Assert.Equal(-1f, ui.GetVelocityMagnitude(stage));

        // A node the collector does not hold is reported and left alone.
        ui.CreateModelToUIObject(stage, "UIModel/Ball", "missing");
        ui.RemoveModelFromUIObject(stage, "missing");
        Assert.Equal(1, node.childCount);
        // Removing from the real node destroys its model on the next frame but keeps the node
        // itself.
        ui.RemoveModelFromUIObject(stage, "node");
        Game.Frames(1);
        Assert.Equal(0, node.childCount);
        Assert.NotNull(stage.transform.Find("node"));
        UnityEngine.Object.Destroy(stage);
    }

    [Fact]
    public void TweensCallTheNamedLuaFunctionWhenDone()
    {
        Game.Start();
        UIManager ui = new UIManager();
        // The Lua callbacks append to ui_done, so the order in which tweens complete can be read
        // back.
        LuaRun("ui_done = {} function ui_rotate_done() ui_done[#ui_done + 1] = 'rotate' end" +
               " function ui_camera_done(msg) ui_done[#ui_done + 1] = msg end");
        GameObject obj = new GameObject("Tweened");
        // TweenDORotate calls the named global Lua function with no argument;
        // TweenCameraDOPosition passes its extra string, here arrived.
        ui.TweenDORotate(obj, 0, 90, 0, 0.2f, (int)Ease.Linear, "ui_rotate_done");
        ui.TweenToPosition(obj, 6, 0.2f);
        // The camera tween moves the camera's parent, so its pose is saved here and put back at
        // the end.
        Transform cameraRoot = Camera.main.transform.parent;
        Vector3 rootPosition = cameraRoot.position;
        Quaternion rootRotation = cameraRoot.rotation;
        ui.TweenCameraDOPosition(new Vector3(0, 5, -10), new Vector3(30, 0, 0), 0.2f, "ui_camera_done", "arrived");
        // No tween completes within the frame it starts in.
        Assert.Equal("", Game.Lua("return table.concat(ui_done, ',')"));

        Game.Frames(8);
        Assert.Equal("rotate,arrived", Game.Lua("return table.concat(ui_done, ',')"));
        Assert.Equal(90f, obj.transform.eulerAngles.y, 2);
        // TweenToPosition moves the object along local z to 6.
        Assert.Equal(6f, obj.transform.localPosition.z, 3);
        Assert.True(Vector3.Distance(new Vector3(0, 5, -10), cameraRoot.position) < 1e-3f);

        // The tween from TweenDOValue does not run until Play, so TweenValue stays 0 for three
        // frames; after Play it reaches the midpoint 5 in three frames and the end 10 after five
        // more.
        LuaRun("local ui = Singleton_UIManager.GetInstance() ui.TweenValue = 0 ui_value = ui:TweenDOValue(10, 0.2)");
        Game.Frames(3);
        Assert.Equal(0f, UIManager.GetInstance().TweenValue);
        LuaRun("ui_value:Play()");
        Game.Frames(3);
        Assert.Equal(5f, UIManager.GetInstance().TweenValue, 3);
        Game.Frames(5);
        Assert.Equal(10f, UIManager.GetInstance().TweenValue);
        UnityEngine.Object.Destroy(obj);
        cameraRoot.position = rootPosition;
        cameraRoot.rotation = rootRotation;
    }

    [Fact]
    public void ScreenAndWorldPointsConvertThroughTheMainCameraWithYFlipped()
    {
        Game.Start();
        UIManager ui = new UIManager();
        Transform camera = Camera.main.transform;
        Vector3 rootPosition = camera.parent.position;
        Quaternion rootRotation = camera.parent.rotation;
        // With the camera at the origin looking down +z, the world point (0, 0, 10) lies straight
        // ahead and lands on the screen centre.
        camera.parent.position = Vector3.zero;
        camera.parent.rotation = Quaternion.identity;
        camera.localPosition = Vector3.zero;
        camera.localRotation = Quaternion.identity;

        Vector2 centre = ui.WorldToGRootLocal(0, 0, 10);
        Assert.Equal(Screen.width / 2f, centre.x, 3);
        Assert.Equal(Screen.height / 2f, centre.y, 3);
        Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(1, 2, 10));
        Vector2 local = ui.WorldToGRootLocal(1, 2, 10);
        // GRoot's y grows downward, so local y is Screen.height minus Unity's screen y.
        Assert.Equal(Screen.height - screen.y, local.y, 3);
        // Converting back gives the world point at depth 0 for the same screen position.
        Vector3 back = ui.GRootLocalToWorld(local.x, local.y);
        Vector3 expected = Camera.main.ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0));
        Assert.Equal(expected.x, back.x, 3);
        Assert.Equal(expected.y, back.y, 3);
        Assert.Equal(Screen.width, ui.ScreenWidth());
        Assert.Equal(Screen.height, ui.ScreenHeight());

        // Moving GRoot to (10, 20) shifts global-to-local by (-10, -20) and local-to-global by
        // (10, 20).
        GRoot.inst.SetXY(10, 20);
        Assert.Equal(new Vector2(-10, -20), ui.GlobalToLocal(0, 0));
        Assert.Equal(new Vector2(10, 20), ui.LocalToGlobal(0, 0));
        GRoot.inst.SetXY(0, 0);
        camera.parent.position = rootPosition;
        camera.parent.rotation = rootRotation;
    }

    [Fact]
    public void FpsOverlayTurnsOnAndOffAndGListFirstChildRoundsTheScroll()
    {
        Game.Start();
        UIManager ui = new UIManager();
        // After 20 frames an FPS label is among the GUI controls; one frame after HideFps it is
        // gone.
        ui.ShowFps();
        Game.Frames(20);
        Assert.Contains(GUI.controls, c => c.kind == "Label" && c.text.StartsWith("FPS: "));
        ui.HideFps();
        Game.Frames(1);
        Assert.DoesNotContain(GUI.controls, c => c.kind == "Label" && c.text.StartsWith("FPS: "));

        // First asks Lua for the index of the first visible item of a list on the Main panel.
        string First(string name) => Game.Lua("local ui = Singleton_UIManager.GetInstance() " +
            "return tostring(ui:GetFirstChildInGList(ui:CreateUIToPanel('Main'):GetChild('" + name + "').asList))");
        GList list = UIManager.GetInstance().CreateUIToPanel("Main").GetChild("list").asList;
        list.scrollPane.posX = 190;
        Assert.Equal("2", First("list"));
        // In a single column with the first child 100 high and a gap of 25, a step is 125: 190/125
        // ≈ 1.52 rounds to 2 and 149/125 ≈ 1.19 rounds to 1.
        list.layout = ListLayoutType.SingleColumn;
        list.GetChildAt(0).height = 100;
        list.lineGap = 25;
        list.scrollPane.posX = 0;
        list.scrollPane.posY = 190;
        Assert.Equal("2", First("list"));
        list.scrollPane.posY = 149;
        Assert.Equal("1", First("list"));
        // A list with no items gives -1.
        Assert.Equal("-1", First("empty_list"));
        UIManager.GetInstance().HidePanel("Main", true);
        Game.Frames(1);
    }
}
