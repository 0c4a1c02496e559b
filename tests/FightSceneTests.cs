/*
 * Drives the battle scene through Lua's FightManager and checks map loading, game objects,
 * bundles, tweens, raycasts, the camera root, the hall's sandboxes, and the scene components that
 * report to Lua or run test behaviours. Tests that rely on the manager start with StartFresh,
 * which clears the FightManager singleton so a new instance binds to this scene's camera root; the
 * others just restart the game. Values cross between Lua and C# through LuaValue and SetLuaGlobal,
 * Lua callbacks show up as log lines, and time and input advance through Game.Frames,
 * Input.mousePosition, Input.SetTouches and Input.SetMouseButton. Most tests destroy what they
 * made and wait one frame.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FairyGUI;
using LuaInterface;
using UnityEngine;
using Xunit;

/// <summary>
/// The battle scene (FightManager from Lua), the camera and hall controllers, and the scene
/// components run in the stand-in scene.
/// </summary>
public class FightSceneTests
{
    /// <summary>
    /// Binds the FightManager singleton to the local fm at the start of a chunk.
    /// </summary>
    const string Fm = "local fm = Singleton_FightManager.GetInstance() ";

    // The FightManager singleton outlives scene resets; a new one finds this scene's "CameraRoot".
    static void StartFresh()
    {
        Game.Start();
        ResetSingleton<FightManager>();
    }

    /// <summary>
    /// Sets Singleton&lt;T&gt;'s private static _Singleton field to null through reflection so the
    /// next GetInstance builds a new T; were the field named otherwise, GetField would return null
    /// and the call would throw.
    /// </summary>
    static void ResetSingleton<T>() where T : new()
        => typeof(Singleton<T>).GetField("_Singleton", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);

    /// <summary>
    /// The chunk becomes the body of the global __test_value, redefined on each call, and is run as
    /// a protected call; its first return value is read as T.
    /// </summary>
    static T LuaValue<T>(string chunk)
    {
        APP.LuaState.DoString("function __test_value() " + chunk + " end");
        LuaFunction func = APP.LuaState.GetFunction("__test_value");
        func.BeginPCall();
        func.PCall();
        T result = func.CheckValue<T>();
        func.EndPCall();
        func.Dispose();
        return result;
    }

    /// <summary>
    /// Tolerance 1e-4, far tighter than the member tests' 0.01, so positions checked this way must
    /// be exact up to float rounding.
    /// </summary>
    static void AssertNear(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-4f, expected + " != " + actual);

    /// <summary>
    /// Searches direct children only, by exact name, returning null when none matches; unlike
    /// Transform.Find it takes no path.
    /// </summary>
    static Transform Child(Transform parent, string name) => parent.Cast<Transform>().FirstOrDefault(t => t.name == name);

    [Fact]
    public void LuaLoadsMapPiecesUnderMapBatchesThemByMaterialAndReleasesThem()
    {
        StartFresh();
        // GetLastSceneName gives the last part of the last path, 'Wall', and IsGameStart returns
        // the state just set, so the result is 'Wall 2'.
        string last = Game.Lua(Fm + @"
            local paths = {'Map/Map01/Ground', 'Map/Map01/Wall'}
            fm:LoadScene(paths)
            fm:InitScene(paths)
            local scene = fm:GetScene('Map/Map01/Ground')
            fm:PlayAnimation(fm:GetSceneChild('Map/Map01/Ground', 'Door'), 'Open', 150)
            door_animator = fm:GetSceneAnimator(scene, 'Do')
            fm:SetGameState(2)
            return fm:GetLastSceneName() .. ' ' .. fm:IsGameStart()");
        Assert.Equal("Wall 2", last);

        // Pieces are instantiated as (Clone) children of Map and can also be looked up by their
        // path.
        Transform map = GameObject.Find("Map").transform;
        Transform ground = Child(map, "Ground(Clone)");
        Assert.NotNull(Child(map, "Wall(Clone)"));
        Assert.Same(APP.FightManager.GetScene("Map/Map01/Ground"), ground.gameObject);
        // Static batching leaves four renderers under Map, all batched, and creates a CombineMesh
        // object.
        Assert.NotNull(GameObject.Find("CombineMesh"));
        MeshRenderer[] renderers = map.GetComponentsInChildren<MeshRenderer>();
        Assert.Equal(4, renderers.Length);
        Assert.All(renderers, r => Assert.True(r.isPartOfStaticBatch));
        // Groups go to Combine one material at a time; the last one holds only the grass.
        Assert.Single(StaticBatchingUtility.lastBatches);
        Assert.Equal(new[] { "Ornament" }, StaticBatchingUtility.lastBatches[0].Value.Select(g => g.name));

        // 'Do' is enough for GetSceneAnimator to return the Door's Animator; PlayAnimation with
        // 150 starts Open at speed 1.5.
        Animator door = ground.Find("Door").GetComponent<Animator>();
        Assert.Same(door, LuaValue<Animator>("return door_animator"));
        Assert.True(door.GetCurrentAnimatorStateInfo(0).IsName("Open"));
        Assert.Equal(1.5f, door.speed);

        GameObject ornament = ground.Find("Ornament").gameObject;
        // Releasing one path destroys that piece and its children after a frame but leaves the
        // other; InitScene on the path builds it again.
        Game.Lua(Fm + "fm:ReleaseScene({'Map/Map01/Ground'})");
        Game.Frames(1);
        Assert.False(ornament);
        Assert.False(ground.gameObject);
        Assert.NotNull(Child(map, "Wall(Clone)"));
        Game.Lua(Fm + "fm:InitScene({'Map/Map01/Ground'})");
        Assert.NotNull(Child(map, "Ground(Clone)"));

        // Release removes every piece and the lookup by path.
        Game.Lua(Fm + "fm:Release()");
        Game.Frames(1);
        Assert.Null(Child(map, "Wall(Clone)"));
        Assert.Null(APP.FightManager.GetScene("Map/Map01/Wall"));
    }

    [Fact]
    public void LuaCreatesPlacesParentsAndDestroysGameObjects()
    {
        StartFresh();
        // GetDistance from (0,0,0) to (3,4,0) is the 3-4-5 triangle's 5.
        Assert.Equal("5.0", Game.Lua(Fm + @"
            fm:LoadBundle('Sandbox')
            made = fm:CreateGameObject('Sandbox/Forest1', 1, 2, 3, 0, 90, 0)
            fm:SetParent('Map', made)
            return string.format('%.1f', fm:GetDistance(0, 0, 0, 3, 4, 0))"));
        GameObject made = LuaValue<GameObject>("return made");
        // The object stands at (1,2,3) turned 90 degrees about y and, through SetParent('Map',
        // made), hangs under the object named Map.
        Assert.Equal("Forest1(Clone)", made.name);
        Assert.Equal("Map", made.transform.parent.name);
        AssertNear(new Vector3(1, 2, 3), made.transform.position);
        Assert.Equal(90f, made.transform.eulerAngles.y, 3);

        // SetParentByObj's first argument is the parent, so other goes under made; its local
        // (0,0,2) plus made's new (10,0,0) with no rotation gives (10,0,2).
        Game.Lua(Fm + @"
            other = fm:CreateGameObject('Sandbox/Desert1')
            fm:SetParentByObj(made, other)
            fm:SetGameObjectLocalPosition(other, 0, 0, 2)
            fm:SetGameObjectRotation(made, 0, 0, 0)
            fm:SetGameObjectPosition(made, 10, 0, 0)");
        GameObject other = LuaValue<GameObject>("return other");
        Assert.Same(made.transform, other.transform.parent);
        AssertNear(new Vector3(10, 0, 2), other.transform.position);
        // A path with no asset yields nil.
        Assert.Null(LuaValue<GameObject>(Fm + "return fm:CreateGameObject('Sandbox/Nothing')"));

        // Destroying made takes its child along in the same frame, ahead of other's own 0.5 s
        // delay.
        Game.Lua(Fm + "fm:DestoryGameObject(other, 0.5) fm:DestoryGameObject(made)");
        Game.Frames(1);
        Assert.False(made);
        Assert.False(other);

        // The 0.5 s delayed destroy has not happened after 10 frames and has after 20.
        Game.Lua(Fm + "later = fm:CreateGameObject('Sandbox/Desert1') fm:DestoryGameObject(later, 0.5)");
        GameObject later = LuaValue<GameObject>("return later");
        Game.Frames(10);
        Assert.True(later);
        Game.Frames(10);
        Assert.False(later);
        Game.Lua(Fm + "fm:UnloadBundle('Sandbox')");
    }

    [Fact]
    public void LoadBundleCountsEachNameOnceAndUnloadBundleOnlyWhatItLoaded()
    {
        StartFresh();
        // Loads Sandbox twice and unloads Map, which was never loaded through LoadBundle:
        // sandbox.ab stays, and one unload then removes it, so the second load was not counted.
        Game.Lua(Fm + "fm:LoadBundle('Sandbox') fm:LoadBundle('Sandbox') fm:UnloadBundle('Map')");
        Assert.NotNull(APP.ABResources.GetAssetBundle("sandbox.ab"));
        Game.Lua(Fm + "fm:UnloadBundle('Sandbox')");
        Assert.Null(APP.ABResources.GetAssetBundle("sandbox.ab"));
        // A second unload of the same name is not passed on (the bundle cache would throw).
        Game.Lua(Fm + "fm:UnloadBundle('Sandbox')");
    }

    [Fact]
    public void LuaTweensMoveShakeAndRotateSceneObjects()
    {
        StartFresh();
        // DoMoveToPosition returns its target, (3,1,2) here, and has not moved the box when it
        // returns.
        Assert.Equal("3.0 1.0 2.0", Game.Lua(Fm + @"
            fm:LoadBundle('Sandbox')
            box = fm:CreateGameObject('Sandbox/Forest1', 1, 0, 0, 0, 90, 0)
            local t = fm:DoMoveToPosition(box, 1, 1, 2, 0.5, 0, 0, 2)
            return string.format('%.1f %.1f %.1f', t.x, t.y, t.z)"));
        Transform box = LuaValue<GameObject>("return box").transform;
        AssertNear(new Vector3(1, 0, 0), box.position);
        // Part way after 8 frames, at the target after 18.
        Game.Frames(8);
        Assert.NotEqual(new Vector3(1, 0, 0), box.position);
        Game.Frames(10);
        AssertNear(new Vector3(3, 1, 2), box.position);

        // Shakes snap to whole units here, so the strengths are large enough to show.
        Game.Lua(Fm + "fm:DoShakePosition(box, 3, 3, 3, 0.5)");
        Game.Frames(3);
        Assert.NotEqual(new Vector3(3, 1, 2), box.position);
        // A new shake first puts the object back, so it ends where the first one started.
        Game.Lua(Fm + "fm:DoShakePosition(box, 3, 3, 3, 0.5, 20)");
        Game.Frames(3);
        Assert.NotEqual(new Vector3(3, 1, 2), box.position);
        Game.Frames(15);
        AssertNear(new Vector3(3, 1, 2), box.position);

        Transform cam = Camera.main.transform;
        Vector3 camStart = cam.localPosition;
        // CameraShake moves the camera's local position and puts it back once the shake of 1 is
        // over, within 31 frames.
        Game.Lua(Fm + "fm:CameraShake(3, 3, 3, 1)");
        Game.Frames(3);
        Assert.NotEqual(camStart, cam.localPosition);
        Game.Frames(28);
        AssertNear(camStart, cam.localPosition);

        // DoRotate calls the Lua function once at its end: not yet after 9 frames, once after 14,
        // with the box at 90 degrees about y.
        Game.Lua(Fm + "rotated = 0 fm:DoRotate(box, 0, 0, 90, 0.2, 2, 1, function() rotated = rotated + 1 end)");
        Game.Frames(9);
        Assert.Equal("0", Game.Lua("return tostring(rotated)"));
        Game.Frames(5);
        Assert.Equal("1", Game.Lua("return tostring(rotated)"));
        Assert.Equal(90f, box.localEulerAngles.y, 2);
        Game.Lua(Fm + "fm:DestoryGameObject(box) fm:UnloadBundle('Sandbox')");
    }

    [Fact]
    public void MouseToWorldPositionHitsOnlyTheNamedLayerThroughTheCameraRay()
    {
        StartFresh();
        Game.Lua(Fm + @"
            fm:LoadScene({'Map/Map01/Ground'})
            fm:InitScene({'Map/Map01/Ground'})
            fm:SetCameraPos(0, 10, -10)
            fm:SetGameObjectRotation(fm:GetMainCameraRoot(), 45, 0, 0)");
        // The mouse goes on the screen point of a known spot on the ground.
        Vector3 aim = new Vector3(2f, 0.5f, 3f);
        Input.mousePosition = Camera.main.WorldToScreenPoint(aim);
        // Prints the picked point to two decimals; a miss comes back as the zero vector, the same
        // text a hit at the origin would give.
        string Pick(string layer) => Game.Lua(Fm + "local p = fm:MouseToWorldPosition('" + layer + "') return string.format('%.2f %.2f %.2f', p.x, p.y, p.z)");
        Assert.Equal("2.00 0.50 3.00", Pick("Ground"));
        // The Water layer gets no hit, so zeros.
        Assert.Equal("0.00 0.00 0.00", Pick("Water"));
        // The ray stops at 200 units.
        Game.Lua(Fm + "fm:SetCameraPos(0, 300, -300)");
        Input.mousePosition = Camera.main.WorldToScreenPoint(aim);
        // From (0,300,-300) the aim point is about 426 units off, beyond 200, so even the Ground
        // layer gives zeros.
        Assert.Equal("0.00 0.00 0.00", Pick("Ground"));
        Input.mousePosition = Vector3.zero;
        // Camera position and rotation are put back for later tests.
        Game.Lua(Fm + "fm:SetCameraPos(0, 0, 0) fm:SetGameObjectRotation(fm:GetMainCameraRoot(), 0, 0, 0) fm:Release()");
    }

    [Fact]
    public void OverlapMemberInSphereGivesIdsOfTaggedMembersWithTriggerEventsInsideOnly()
    {
        StartFresh();
        // A tagged object with a default SphereCollider, radius 0.5, and a TriggerEvent only when
        // id is above zero.
        GameObject Member(string tag, Vector3 at, int id)
        {
            GameObject go = new GameObject(tag + id);
            go.tag = tag;
            go.transform.position = at;
            go.AddComponent<SphereCollider>();
            if (id > 0) go.AddComponent<TriggerEvent>().id = id;
            return go;
        }
        // In a radius-3 sphere at the origin: 7 counts; 8 at x=3.2 counts because its collider
        // reaches 2.7; the Monster at x=1 has no TriggerEvent; 9 has the Obstacle tag; 10 at z=6
        // is too far.
        GameObject[] all =
        {
            Member("Monster", new Vector3(0, 0, 0), 7),
            Member("Player", new Vector3(3.2f, 0, 0), 8),
            Member("Monster", new Vector3(1, 0, 0), 0),
            Member("Obstacle", new Vector3(0, 1, 0), 9),
            Member("Monster", new Vector3(0, 0, 6), 10),
        };
        // The result is a zero-indexed list with Count whose order isn't fixed, so min and max
        // compare the two ids.
        Assert.Equal("2 7 8", Game.Lua(Fm + "local ids = fm:OverlapMemberInSphere(0, 0, 0, 3) " +
            "return ids.Count .. ' ' .. math.min(ids[0], ids[1]) .. ' ' .. math.max(ids[0], ids[1])"));
        Assert.Equal("1 10", Game.Lua(Fm + "local ids = fm:OverlapMemberInSphere(0, 0, 6, 1) return ids.Count .. ' ' .. ids[0]"));
        foreach (GameObject go in all) Object.Destroy(go);
        Game.Frames(1);
    }

    [Fact]
    public void LuaDrivesTheCameraRootFollowShakeAndRenderSettings()
    {
        StartFresh();
        Transform root = GameObject.Find("CameraRoot").transform;
        Game.Lua(Fm + @"
            fm:SetCameraPos(0, 0, 0)
            fm:SetCameraOffset(0, 5, -10)
            fm:SetCameraEulerAngles(30, 0, 0)
            fm:SetCameraSpeed(3)
            fm:SetCameraFollowVector({x = 4, y = 0, z = 20})");
        // Follow target = follow vector (4,0,20) plus offset (0,5,-10) = (4,5,10).
        Vector3 target = new Vector3(4, 5, 10);
        float before = Vector3.Distance(root.position, target);
        Game.Frames(10);
        float after = Vector3.Distance(root.position, target);
        // After 10 frames the root has covered at least half the distance without snapping; after
        // 120 more it is there.
        Assert.InRange(after, 0.1f, before * 0.5f);
        Game.Frames(120);
        AssertNear(target, root.position);
        Assert.Equal(30f, root.eulerAngles.x, 2);
        // An angle below zero is reached the short way round, through 0 to 350.
        Game.Lua(Fm + "fm:SetCameraEulerAngles(-10, 0, 0)");
        Game.Frames(120);
        Assert.Equal(350f, root.eulerAngles.x, 1);

        // With speed 0, SetCameraInitPos places the root at once at member position plus offset:
        // (0,0,-5)+(0,5,-10) = (0,5,-15).
        Game.Lua(Fm + "fm:SetCameraSpeed(0) fm:SetCameraMemberPos({x = 0, y = 0, z = -5}) fm:SetCameraInitPos()");
        AssertNear(new Vector3(0, 5, -15), root.position);
        Game.Lua(Fm + "fm:SetCameraMemberPos({x = 0, y = 0, z = 0}) fm:SetCameraPos(0, 0, 0) fm:SetGameObjectRotation(fm:GetMainCameraRoot(), 0, 0, 0)");

        Camera camera = APP.FightManager.GetCamera();
        Assert.Same(Camera.main, camera);
        Assert.Same(root.gameObject, APP.FightManager.GetMainCameraRoot());
        // ShakeCamera moves the camera's viewport rect; 20 frames later the rect is full again and
        // the static flag is cleared.
        Game.Lua(Fm + "fm:ShakeCamera()");
        Game.Frames(3);
        Assert.NotEqual(new Rect(0, 0, 1, 1), APP.FightManager.GetMainCamera());
        Assert.InRange(camera.rect.x, -0.01f, 0.01f);
        Game.Frames(20);
        Assert.Equal(new Rect(0, 0, 1, 1), camera.rect);
        Assert.False(CameraCtrl.isshakeCamera);

        var urp = UnityEngine.Rendering.Universal.CameraExtensions.GetUniversalAdditionalCameraData(camera);
        // Closing shadows and the projector gives shadows off, renderer 1 and post-processing on;
        // opening turns all three back.
        Game.Lua(Fm + "fm:CloseShadow() fm:CloseShadowProjector()");
        Assert.Equal((false, 1, true), (urp.renderShadows, urp.rendererIndex, urp.renderPostProcessing));
        Game.Lua(Fm + "fm:OpenShadow() fm:OpenShadowProjector()");
        Assert.Equal((true, 0, false), (urp.renderShadows, urp.rendererIndex, urp.renderPostProcessing));
        Assert.NotNull(APP.FightManager.GetCameraCtrl().GetBackgroundAS());
        // A camera without an audio source gets one for the background music.
        Object.Destroy(camera.GetComponent<AudioSource>());
        Game.Frames(1);
        // A new CameraCtrl on the root adds an AudioSource to the camera when it has none.
        AudioSource added = root.gameObject.AddComponent<CameraCtrl>().GetBackgroundAS();
        Assert.Same(camera.GetComponent<AudioSource>(), added);
    }

    // The hall with its sandboxes, as the hall screen builds it from Lua.
    static Transform OpenHall()
    {
        StartFresh();
        // Opens the hall panel, creates the sandbox controller, lays out Forest and Desert and
        // places the camera; the map list stays in the Lua global hall_map_list.
        Game.Lua(Fm + @"
            Singleton_UIManager.GetInstance():CreateUIToPanel('hall')
            fm:InitHallUICtrl('Sandbox')
            hall_map_list = fm:InitSandbox({'Sandbox/Forest', 'Sandbox/Desert'})
            fm:InitSandboxCamPos()");
        // Over the 3D loader, so taps reach the hall's rays.
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        return LuaValue<GameObject>("return hall_map_list").transform;
    }

    /// <summary>
    /// Undoes OpenHall: mouse to zero, hall panel hidden, both bundles unloaded and the map list's
    /// parent destroyed, with a frame for the destruction.
    /// </summary>
    static void CloseHall(Transform mapList)
    {
        Input.mousePosition = Vector3.zero;
        Singleton<UIManager>.GetInstance().HidePanel("hall", true);
        APP.ABResources.UnloadBundle("ui_object.ab");
        APP.ABResources.UnloadBundle("sandbox.ab");
        Object.Destroy(mapList.parent.gameObject);
        Game.Frames(1);
    }

    /// <summary>
    /// A one-frame touch in the Ended phase at the world point's screen position, then no touches,
    /// which reads as a tap.
    /// </summary>
    static void Tap(Vector3 world)
    {
        Input.SetTouches(new Touch { position = Camera.main.WorldToScreenPoint(world), phase = TouchPhase.Ended });
        Game.Frames(1);
        Input.SetTouches();
    }

    [Fact]
    public void HallLaysSandboxesInARowAndATapOnOneTellsLua()
    {
        Transform mapList = OpenHall();
        // The map list lives under UI_Object.
        Assert.Equal("UI_Object", mapList.parent.name);
        Transform forest = mapList.Find("Forest1"), desert = mapList.Find("Desert1");
        // The sandboxes sit 13 units apart along z, at -2.05 and 10.95.
        AssertNear(new Vector3(-24.73f, 7.75f, -2.05f), forest.localPosition);
        AssertNear(new Vector3(-24.73f, 7.75f, 10.95f), desert.localPosition);
        Assert.Same(desert.gameObject, LuaValue<GameObject>(Fm + "return fm:GetSandbox(1)"));
        // InitSandboxCamPos placed the camera root and set the field of view to 30.
        AssertNear(new Vector3(-13.2f, 4.76f, -11.37f), Camera.main.transform.parent.localPosition);
        Assert.Equal(30f, Camera.main.fieldOfView);

        // Tapping a sandbox reports its name to Lua and starts the boat in Walk; 35 frames later
        // it is at x=-18 and Idle.
        Tap(forest.position);
        Assert.True(Game.Logged("[lua] callback_ui_out_in Forest1"));
        Transform boat = mapList.Find("Boat");
        Assert.True(boat.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Walk"));
        Game.Frames(35);
        Assert.Equal(-18f, boat.localPosition.x, 3);
        Assert.True(boat.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Idle"));

        // Until Lua lets sandboxes be touched again, taps on them go unanswered.
        int outIn = Game.Log.Count(l => l.Contains("callback_ui_out_in"));
        // This tap gets no callback, yet the boat still sails on to x=-22.26; the desert alone was
        // then made untouchable, so the next tap is unanswered too.
        Tap(desert.position);
        Game.Lua(Fm + "fm:SetSandboxCanTouch(true) fm:SetSandboxCanTouch('Sandbox/Desert', false)");
        Game.Frames(35);
        Assert.Equal(-22.26f, boat.localPosition.x, 3);
        Tap(desert.position);
        Assert.Equal(outIn, Game.Log.Count(l => l.Contains("callback_ui_out_in")));
        // SetMapMain(false) blocks taps as well.
        Game.Lua(Fm + "fm:SetSandboxCanTouch('Sandbox/Desert', true) fm:SetMapMain(false)");
        Tap(desert.position);
        Assert.Equal(outIn, Game.Log.Count(l => l.Contains("callback_ui_out_in")));
        // A tap over a hall button is the button's, not the map's.
        Game.Lua(Fm + "fm:SetMapMain(true)");
        Input.mousePosition = new Vector3(100, 20, 0);
        Tap(desert.position);
        Assert.Equal(outIn, Game.Log.Count(l => l.Contains("callback_ui_out_in")));
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        // Back over the 3D loader, the desert tap is answered.
        Tap(desert.position);
        Assert.True(Game.Logged("[lua] callback_ui_out_in Desert1"));
        CloseHall(mapList);
    }

    [Fact]
    public void TappingTheBoatCrossesToNightAndBack()
    {
        Transform mapList = OpenHall();
        Transform boat = mapList.Find("Boat"), camRoot = Camera.main.transform.parent;
        GComponent hall = GRoot.inst.GetChild("hall").asCom;
        // Tapping the boat hides the bag and start buttons and begins the crossing.
        Tap(boat.position);
        Assert.False(hall.GetChildByPath("bag_btn").visible);
        Assert.False(hall.GetChildByPath("content_list.hall_map.start").visible);
        Game.Frames(60);
        // Still day after 60 frames and night after 85, with the switch callback, the buttons back
        // and the camera root moved from x=-13.2 to 13.1.
        Assert.Equal("0", Game.Lua(Fm + "return tostring(fm:GetMapDayOrNight())"));
        Game.Frames(25);
        Assert.Equal("1", Game.Lua(Fm + "return tostring(fm:GetMapDayOrNight())"));
        Assert.True(Game.Logged("[lua] callback_ui_boat_switch Night"));
        Assert.True(hall.GetChildByPath("bag_btn").visible);
        AssertNear(new Vector3(13.1f, 4.76f, -11.37f), camRoot.localPosition);
        // Taps while the boat is still sailing are ignored, on the boat or on empty water.
        Tap(boat.position);
        Tap(boat.position + Vector3.up * 20);
        // The boat ends at x=3.88, turned 180 degrees, with boat_color 0.7 on its material.
        Game.Frames(60);
        Assert.Equal(3.88f, boat.localPosition.x, 3);
        Assert.Equal(180f, boat.localEulerAngles.y, 2);
        Assert.Equal(0.7f, boat.GetComponentInChildren<Renderer>().material.GetFloat("boat_color"), 3);

        // The way back takes up to 140 frames: day again, the boat at -22.26 and the camera root
        // where it began.
        Tap(boat.position);
        Game.Frames(140);
        Assert.Equal("0", Game.Lua(Fm + "return tostring(fm:GetMapDayOrNight())"));
        Assert.True(Game.Logged("[lua] callback_ui_boat_switch DayTime"));
        Assert.Equal(-22.26f, boat.localPosition.x, 3);
        AssertNear(new Vector3(-13.2f, 4.76f, -11.37f), camRoot.localPosition);

        // SetUIObjToGRoot hangs the UI object under the map loader's display object within four
        // frames.
        Game.Lua(Fm + "fm:SetUIObjToGRoot()");
        Game.Frames(4);
        Assert.Same(hall.GetChildByPath("content_list.hall_map.map").displayObject.gameObject.transform, mapList.parent.parent);
        CloseHall(mapList);
    }

    /// <summary>
    /// Assigns a C# object to a Lua global through a temporary function taking it as its argument;
    /// the name is pasted into the code unquoted, so it must be a valid Lua name.
    /// </summary>
    static void SetLuaGlobal(string name, object value)
    {
        APP.LuaState.DoString("function __test_set(v) " + name + " = v end");
        LuaFunction func = APP.LuaState.GetFunction("__test_set");
        func.Call(value);
        func.Dispose();
    }

    /// <summary>
    /// Substring count over the whole log, taken without a lock.
    /// </summary>
    static int Logs(string text) => Game.Log.Count(l => l.Contains(text));

    [Fact]
    public void SceneEventComponentsReportTriggersCollisionsVisibilityAndClipEventsToLua()
    {
        Game.Start();
        GameObject member = new GameObject("Member");
        member.AddComponent<SphereCollider>();
        TriggerEvent trigger = member.AddComponent<TriggerEvent>();
        CollisionEvent collision = member.AddComponent<CollisionEvent>();
        GameObject other = new GameObject("Other");
        Collider otherCollider = other.AddComponent<BoxCollider>();
        // The TriggerEvent is handed to Lua, which sets its id and its four actions; each action
        // appends its kind and the id read at call time.
        SetLuaGlobal("member_trigger", trigger);
        Game.Lua(@"
            member_trigger.id = 12
            trigger_seen = ''
            local function note(what) return function(other) trigger_seen = trigger_seen .. what .. member_trigger.id .. ' ' end end
            member_trigger.onEnterAction = note('enter')
            member_trigger.onStayAction = note('stay')
            member_trigger.onExitAction = note('exit')
            member_trigger.onHitAction = note('hit')");
        // CollisionEvent actions are set from C#; enter and exit each report once.
        List<string> collisions = new List<string>();
        collision.onEnterAction = c => collisions.Add("enter " + c.gameObject.name);
        collision.onExitAction = c => collisions.Add("exit " + c.gameObject.name);

        member.SendMessage("OnTriggerEnter", otherCollider);
        member.SendMessage("OnTriggerStay", otherCollider);
        member.SendMessage("OnTriggerExit", otherCollider);
        // Two controller hits are sent, but only the first is reported: once Other is tagged
        // Ground the hit is not passed on.
        member.SendMessage("OnControllerColliderHit", new ControllerColliderHit(null, otherCollider, Vector3.zero, Vector3.up, Vector3.forward, 1));
        other.tag = "Ground";
        member.SendMessage("OnControllerColliderHit", new ControllerColliderHit(null, otherCollider, Vector3.zero, Vector3.up, Vector3.forward, 1));
        member.SendMessage("OnCollisionEnter", new Collision(otherCollider));
        member.SendMessage("OnCollisionExit", new Collision(otherCollider));
        Assert.Equal("enter12 stay12 exit12 hit12 ", Game.Lua("return trigger_seen"));
        Assert.Equal(new[] { "enter Other", "exit Other" }, collisions);
        // The id Lua set is the component's own field.
        Assert.Equal(12, trigger.id);

        // Visibility: reported only when it changes.
        Camera cam = Camera.main;
        GameObject seen = new GameObject("Seen");
        seen.transform.position = cam.transform.position + cam.transform.forward * 10;
        seen.AddComponent<VisbleEvent>().id = 31;
        // Ten units ahead of the camera it starts visible, so nothing is logged.
        Game.Frames(2);
        Assert.Equal(0, Logs("visible 31"));
        // Fifty units aside it leaves the view and one invisible report comes; near the centre one
        // visible report; behind the camera a second invisible one.
        seen.transform.position = cam.transform.position + cam.transform.forward * 10 + cam.transform.right * 50;
        Game.Frames(3);
        Assert.Equal(1, Logs("[lua] callback_member_on_became_in_visible 31"));
        seen.transform.position = cam.transform.position + cam.transform.forward * 10 + cam.transform.right;
        Game.Frames(3);
        Assert.Equal(1, Logs("[lua] callback_member_on_became_visible 31"));
        seen.transform.position = cam.transform.position - cam.transform.forward * 10;
        Game.Frames(3);
        Assert.Equal(2, Logs("[lua] callback_member_on_became_in_visible 31"));

        // Clip events are redirected to the Lua animation callback with the member's id.
        GameObject actor = new GameObject("Actor");
        // The Attack controller's clip events, via TestAnimationEvent, yield two animation
        // callbacks with id 100 in 31 frames.
        actor.AddComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("TestScene/Attack");
        actor.AddComponent<TestAnimationEvent>();
        int before = Logs("[lua] callback_member_animation 100");
        Game.Frames(31);
        Assert.Equal(before + 2, Logs("[lua] callback_member_animation 100"));

        foreach (GameObject go in new[] { member, other, seen, actor }) Object.Destroy(go);
        Game.Frames(1);
    }

    [Fact]
    public void RoleShootsOnItsWalkClipMovesByDragAndAMonsterDiesOnTheThirdHit()
    {
        Game.Start();
        // Bullet prefab with speed 5 and the PlayerBullet tag; the monster stands 10 units ahead
        // with a death effect.
        GameObject bulletPrefab = new GameObject("Bullet");
        bulletPrefab.AddComponent<Bulet>().Speed = 5;
        bulletPrefab.tag = "PlayerBullet";
        GameObject monster = new GameObject("Monster");
        monster.transform.position = new Vector3(0, 0, 10);
        monster.AddComponent<BoxCollider>();
        monster.AddComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("TestScene/Role");
        GameObject deadEffect = new GameObject("DeadEffect");
        monster.AddComponent<TestMonster>().DeadEff = deadEffect;

        GameObject role = new GameObject("Role");
        role.AddComponent<ReferenceCollector>();
        role.AddComponent<CharacterController>();
        role.AddComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("TestScene/Role");
        GameObject shootPoint = new GameObject("ShootPoint");
        shootPoint.transform.SetParent(role.transform);
        shootPoint.transform.localPosition = new Vector3(0, 1, 1);
        // RoleEvent fires this prefab from the ShootPoint at (0,1,1) with the monster as target;
        // TestManager is given the role.
        RoleEvent roleEvent = role.AddComponent<RoleEvent>();
        roleEvent.Bulet = bulletPrefab;
        roleEvent.shootPoint = shootPoint.transform;
        roleEvent.SetTarget(monster.transform);
        GameObject manager = new GameObject("TestManager");
        manager.AddComponent<TestManager>().Role = roleEvent;

        int fired = Game.Log.Count(l => l == "FireBullet");
        // Within 16 frames the role is in Walk and has fired once, the bullet appearing at the
        // shoot point.
        Game.Frames(16);
        Assert.True(role.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Walk"));
        Assert.Equal(fired + 1, Game.Log.Count(l => l == "FireBullet"));
        GameObject bullet = GameObject.Find("Bullet(Clone)");
        AssertNear(new Vector3(0, 1, 1), bullet.transform.position);
        // Shots wait shootSpace (2 s) even though the clip's event comes every second.
        Game.Frames(45);
        Assert.Equal(fired + 1, Game.Log.Count(l => l == "FireBullet"));
        // The second shot comes within 30 more frames; the first bullet is still alive then and
        // gone 15 frames later.
        Game.Frames(30);
        Assert.Equal(fired + 2, Game.Log.Count(l => l == "FireBullet"));
        Assert.True(bullet);
        Game.Frames(15);
        Assert.False(bullet);

        // A drag sends the pointer's offset from the press as the move, also while it is held still; letting go stops it.
        Input.mousePosition = Vector3.zero;
        Input.SetMouseButton(0, true);
        Game.Frames(1);
        Input.mousePosition = new Vector3(3, 0, 0);
        Game.Frames(3);
        Input.SetMouseButton(0, false);
        Game.Frames(2);
        Input.mousePosition = Vector3.zero;
        // The pointer sat 3 from the press for three frames, and the role moved 10 units per
        // second over those frames; the drag also cleared its target.
        AssertNear(new Vector3(10f * PlayerLoop.frameTime * 3, 0, 0), role.transform.position);
        Assert.Null(roleEvent.target);

        // Bullets hurt the monster; the third hit kills it, and it comes back 3 s later.
        Collider shot = bulletPrefab.GetComponent<Collider>() ?? bulletPrefab.AddComponent<SphereCollider>();
        monster.SendMessage("OnTriggerEnter", shot);
        Assert.True(monster.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Monster_hit"));
        // A trigger from the role's collider is not a hit.
        monster.SendMessage("OnTriggerEnter", role.GetComponent<Collider>());
        monster.SendMessage("OnTriggerEnter", shot);
        Assert.True(monster.activeSelf);
        monster.SendMessage("OnTriggerEnter", shot);
        // The third bullet hit deactivates the monster; a frame later the death effect sits one
        // unit above it, at (0,1,10).
        Assert.False(monster.activeSelf);
        Game.Frames(1);
        AssertNear(new Vector3(0, 1, 10), GameObject.Find("DeadEffect(Clone)").transform.position);
        foreach (GameObject go in new[] { bulletPrefab, monster, deadEffect, role, manager }) Object.Destroy(go);
        Game.Frames(1);
    }

    [Fact]
    public void BulletKeepsItsTargetAtItsLocalOffsetAndNpcSwitchesToAttackAfterThreeSeconds()
    {
        Game.Start();
        GameObject bullet = new GameObject("Bullet");
        Bulet bulet = bullet.AddComponent<Bulet>();
        bulet.target = new GameObject("Mark").transform;
        bulet.offset_x = 1;
        bulet.offset_y = 2;
        bulet.offset_z = 3;
        bullet.transform.position = new Vector3(10, 0, 0);
        bullet.transform.eulerAngles = new Vector3(0, 90, 0);
        Game.Frames(1);
        // The offset (1,2,3) is in the bullet's frame: turned 90 about y, local x points to world
        // -z and local z to world +x, giving (3,2,-1), so with the bullet at (10,0,0) the mark
        // sits at (13,2,-1).
        AssertNear(new Vector3(13, 2, -1), bulet.target.position);

        GameObject npc = new GameObject("Npc");
        NpcBase npcBase = npc.AddComponent<NpcBase>();
        // NpcBase starts in idle; 90 frames later it has left idle for attack, logging both steps.
        Game.Frames(2);
        Assert.Equal("idle", npcBase.stateSystem.CurrState.StateName);
        Game.Frames(90);
        Assert.Equal("attack", npcBase.stateSystem.CurrState.StateName);
        Assert.True(Game.Logged("[npc] exit idle"));
        Assert.True(Game.Logged("[npc] enter attack"));

        foreach (GameObject go in new[] { bullet, bulet.target.gameObject, npc }) Object.Destroy(go);
        Game.Frames(1);
    }

    static GameObject Make(string name, Vector3 at, Transform parent = null)
    {
        // Parenting keeps local values and then the position is set in world space, so the given
        // point is the world position whatever the parent.
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.position = at;
        return go;
    }

    [Fact]
    public void TestBehavioursFollowLookRaycastAndDrawInAStandInScene()
    {
        Game.Start();
        Transform cam = Camera.main.transform;
        List<GameObject> made = new List<GameObject>();
        // Follower at (1,0,0) facing +x with offsets 2 and 3: its local (2,0,3) is world (3,0,-2),
        // so the mark goes to (4,0,-2).
        GameObject follower = Make("Follower", new Vector3(1, 0, 0));
        follower.transform.eulerAngles = new Vector3(0, 90, 0);
        TestCase testCase = follower.AddComponent<TestCase>();
        testCase.target = Make("FollowMark", Vector3.zero).transform;
        testCase.offsetx = 2;
        testCase.offsetz = 3;
        // Looked is 5 units ahead of the camera, Friend 8 ahead on the Friend layer, Wall off to
        // the side.
        GameObject looked = Make("Looked", cam.position + cam.forward * 5);
        looked.AddComponent<TestCameraVisble>();
        GameObject friend = Make("Friend", cam.position + cam.forward * 8);
        friend.layer = LayerMask.NameToLayer("Friend");
        friend.AddComponent<BoxCollider>();
        GameObject wall = Make("Wall", cam.position + cam.forward * 4 + cam.right * 3);
        wall.AddComponent<BoxCollider>();
        GameObject clicker = Make("Clicker", Vector3.zero);
        clicker.AddComponent<TestRaycast>();
        clicker.AddComponent<TestBtn>();
        made.AddRange(new[] { follower, testCase.target.gameObject, looked, friend, wall, clicker });

        // A panel with children named commandInput, holding 'add_coin 5', and commandBtn, for
        // TestComand.
        GameObject panel = Make("CommandPanel", Vector3.zero);
        Make("commandInput", Vector3.zero, panel.transform).AddComponent<UnityEngine.UI.InputField>().text = "add_coin 5";
        UnityEngine.UI.Button send = Make("commandBtn", Vector3.zero, panel.transform).AddComponent<UnityEngine.UI.Button>();
        panel.AddComponent<TestComand>();
        made.Add(panel);

        Game.Frames(2);
        AssertNear(new Vector3(4, 0, -2), testCase.target.position);
        Assert.True(Game.Logged("isLook True"));
        // The GUI button is drawn at half the screen width.
        Assert.Contains(GUI.controls, c => c.kind == "Button" && c.text == "开始" && c.rect.x == Screen.width / 2);
        // Moved 40 units aside and then behind the camera, Looked is reported unseen, and the last
        // report stays False.
        looked.transform.position = cam.position + cam.forward * 5 + cam.right * 40;
        Game.Frames(1);
        Assert.True(Game.Logged("isLook False"));
        looked.transform.position = cam.position - cam.forward * 5;
        Game.Frames(1);
        Assert.Equal("isLook False", Game.Log.Last(l => l.StartsWith("isLook")));

        // Pressing send logs SendCommand followed by the input text.
        send.Press();
        Assert.True(Game.Logged("SendCommandadd_coin 5"));

        // Clicks hit only the Friend layer, through anything else in the way.
        Input.mousePosition = Camera.main.WorldToScreenPoint(friend.transform.position);
        Input.SetMouseButton(0, true);
        Game.Frames(1);
        Input.SetMouseButton(0, false);
        Game.Frames(1);
        Assert.True(Game.Logged("click object name is Friend"));
        // The wall is not on the Friend layer, so a click on it logs nothing new.
        Input.mousePosition = Camera.main.WorldToScreenPoint(wall.transform.position);
        int clicks = Logs("click object name is");
        Input.SetMouseButton(0, true);
        Game.Frames(1);
        Input.SetMouseButton(0, false);
        Game.Frames(1);
        Assert.Equal(clicks, Logs("click object name is"));
        Input.mousePosition = Vector3.zero;

        // The frame-rate overlay of the Init scene shows only between ShowFps and HideFps.
        Assert.Equal(120, Application.targetFrameRate);
        // The real-time sleep gives the counter elapsed time, so two frames later its label is not
        // 'FPS: 0'; it sits 40 pixels right of centre, and HideFps removes every label.
        Singleton<UIManager>.GetInstance().ShowFps();
        System.Threading.Thread.Sleep(600);
        Game.Frames(2);
        Assert.Contains(GUI.controls, c => c.kind == "Label" && c.text.StartsWith("FPS: ") && c.text != "FPS: 0" && c.rect.x == Screen.width / 2 + 40);
        Singleton<UIManager>.GetInstance().HideFps();
        Game.Frames(1);
        Assert.DoesNotContain(GUI.controls, c => c.kind == "Label");

        foreach (GameObject go in made) Object.Destroy(go);
        Game.Frames(1);
    }

    [Fact]
    public void TestBehavioursTweenShakeFlashFlyAndReloadConfigsOnTheirTimers()
    {
        Game.Start();
        List<GameObject> made = new List<GameObject>();
        // Log lines ending with this suffix count timed config loads.
        int timed = Game.Log.Count(l => l.EndsWith("毫秒"));
        // The config scene runs alone: its own config load, no game loader to take the result.
        GameObject loader = GameObject.Find("GameLoader");
        loader.SetActive(false);
        ResetSingleton<ConfigManager>();
        GameObject config = Make("Config", Vector3.zero);
        config.AddComponent<TestCase_Config>();
        made.Add(config);
        try
        {
            // Polls up to 200 frames, sleeping 5 ms each, since the load finishes on its own time;
            // the loader is re-enabled in finally even on failure.
            for (int i = 0; i < 200 && !config.GetComponent<TestCase_Config>().isDone; i++)
            {
                Game.Frames(1);
                System.Threading.Thread.Sleep(5);
            }
        }
        finally
        {
            loader.SetActive(true);
        }
        Assert.True(Singleton<ConfigManager>.GetInstance().isDone);
        Assert.NotNull(Singleton<ConfigManager>.GetInstance().GetConfig("Config/game.json"));
        // Exactly one more timed line: the config loaded once.
        Assert.Equal(timed + 1, Game.Log.Count(l => l.EndsWith("毫秒")));

        GameObject shaker = Make("Shaker", new Vector3(5, 0, 5));
        shaker.AddComponent<TestShake>();
        GameObject flasher = Make("Flasher", Vector3.zero);
        MeshRenderer flashRenderer = flasher.AddComponent<MeshRenderer>();
        flashRenderer.sharedMaterial = new Material(Shader.Find("Standard"));
        flasher.AddComponent<TestMaterial>().renderer = flashRenderer;
        made.AddRange(new[] { shaker, flasher, Make("Bow", new Vector3(0, 0, 4)) });
        GameObject flyer = Make("Flyer", Vector3.zero);
        flyer.AddComponent<TestDieFly>();
        made.Add(flyer);

        // The shaker holds still through 57 frames; in the next 40 it moves at least once in x or
        // z, never in y.
        Game.Frames(57);
        AssertNear(new Vector3(5, 0, 5), shaker.transform.position);
        // Snapped offsets of strength 1 often round to zero, so the shake is looked for over its frames.
        bool moved = false;
        for (int i = 0; i < 40; i++)
        {
            Game.Frames(1);
            moved |= shaker.transform.position != new Vector3(5, 0, 5);
            Assert.Equal(0f, shaker.transform.position.y);
        }
        Assert.True(moved);

        // Three seconds in, the flyer tumbles to 10 units beyond the Bow's side and the material flashes.
        Assert.InRange(flashRenderer.material.GetFloat("_Fresnel"), 0.5f, 1f);
        Assert.True(flyer.transform.position.y > 0.5f);
        AssertNear(new Vector3(0, 0, -6), GameObject.Find("Cube(Flyer)").transform.position);
        // Thirty frames on, the shaker is back at (5,0,5), the flyer has come down at (0,0,-6),
        // the flash is over, and no further config load was timed.
        Game.Frames(30);
        AssertNear(new Vector3(5, 0, 5), shaker.transform.position);
        AssertNear(new Vector3(0, 0, -6), flyer.transform.position);
        Assert.Equal(0f, flashRenderer.material.GetFloat("_Fresnel"), 3);
        Assert.Equal(timed + 1, Game.Log.Count(l => l.EndsWith("毫秒")));

        made.Add(GameObject.Find("Cube(Flyer)"));
        foreach (GameObject go in made) Object.Destroy(go);
        Game.Frames(1);
    }

    [Fact]
    public void TestAnimatorJumpsTargetsAndPlaysItsHitReaction()
    {
        Game.Start();
        GameObject member = Make("Member", Vector3.zero);
        GameObject character = Make("Character", Vector3.zero, member.transform);
        character.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard"));
        GameObject target = Make("JumpTarget", new Vector3(10, 0, 10));
        GameObject host = Make("AnimatorTest", Vector3.zero);
        TestAnimator test = host.AddComponent<TestAnimator>();
        test.member = member;

        // DoJump lifts the target within 8 frames and lands it at y=0, x and z between 5 and 14,
        // within 33; it then stays put but keeps turning about y.
        test.DoJump(target.transform);
        Game.Frames(8);
        Assert.True(target.transform.position.y > 0.5f);
        Game.Frames(25);
        Vector3 landed = target.transform.position;
        Assert.Equal(0f, landed.y, 3);
        Assert.InRange(landed.x, 5f, 14f);
        Assert.InRange(landed.z, 5f, 14f);
        Game.Frames(15);
        AssertNear(landed, target.transform.position);
        Assert.NotEqual(0f, target.transform.localEulerAngles.y);

        // The reaction shakes the character for 3 s, then knocks the member 2 back; a hit meanwhile is ignored.
        test.Hitback(0, 0, 1, 2);
        Game.Frames(30);
        // Sent 30 frames into the shake; the member is still at the origin at this point.
        test.Hitback(0, 0, 1, 5);
        AssertNear(Vector3.zero, member.transform.position);
        Game.Frames(70);
        // The knock goes opposite the (0,0,1) given, by its 2, to (0,0,-2), and the character's
        // local position is back at zero after the shake.
        AssertNear(new Vector3(0, 0, -2), member.transform.position);
        AssertNear(Vector3.zero, character.transform.localPosition);
        // The spin goes on past its first two-second turn.
        float spin = target.transform.localEulerAngles.y;
        Game.Frames(1);
        Assert.NotEqual(spin, target.transform.localEulerAngles.y);

        foreach (GameObject go in new[] { member, target, host }) Object.Destroy(go);
        Game.Frames(1);
    }
}
