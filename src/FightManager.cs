/*
 * Loads asset bundles and map prefabs, and creates and tracks fight objects: members, bowling
 * objects, obstacles, effects, pooled coins and props. InitScene puts map prefabs under the
 * scene's "Map" object, then static-batches all their mesh renderers, grouped by shared material.
 * Camera, shadow and sandbox calls are passed on to a CameraCtrl that the constructor looks up on
 * "CameraRoot", and to a HallUICtrl that only InitSandbox sets. Many of these calls don't check
 * for null, so that setup has to happen before them. The rest are DOTween move, shake and rotate
 * helpers, physics queries, object creation and parenting, animation playback and ad video calls.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

///  战斗管理器 主要参考REF 当作战斗管理API封装
public class FightManager : Singleton<FightManager>
{
    /// <summary>
    /// Stored as an int and only read or written through IsGameStart and SetGameState, so its
    /// values mean whatever callers agree on.
    /// </summary>
    private int isGameStart = 0;
    /// <summary>
    /// The key is the id joined to the model path, so id 3 with "role/a" gives "3role/a".
    /// GetFightMember and DelFightMember must be given that combined string, not the bare id.
    /// </summary>
    private Dictionary<string, FightMember> MemberDict = new Dictionary<string, FightMember>();
    /// <summary>
    /// Keyed by id. Creating again with the same id replaces the entry, and the earlier object is
    /// then no longer reached by DelFightBowling or Release.
    /// </summary>
    private Dictionary<int, FightBowling> BowlingDict = new Dictionary<int, FightBowling>();
    /// <summary>
    /// Filled by CreateFightObstacle, CreateCustomFightObstacle and CreateTriggerObstacle. Each of
    /// them overwrites any entry with the same id.
    /// </summary>
    private Dictionary<int, FightObstacle> ObstacleDict = new Dictionary<int, FightObstacle>();
    /// <summary>
    /// DelFightEffect and Release dispose the entries here by id.
    /// </summary>
    private Dictionary<int, FightEffect> effectDict = new Dictionary<int, FightEffect>();
    /// <summary>
    /// Holds at most one looping effect per model path. Only StopLoopEffect with isDestroy removes
    /// an entry, and Release does not touch this dictionary.
    /// </summary>
    private Dictionary<string, FightEffect> loopEffectDict = new Dictionary<string, FightEffect>();
    private Dictionary<int, FightCoin> coinDict = new Dictionary<int, FightCoin>();
    /// <summary>
    /// One list per model path. A free coin in the list is reused, otherwise a new one is appended,
    /// so a list only grows until Release disposes and clears the pool.
    /// </summary>
    private Dictionary<string, List<FightCoin>> coinPool = new Dictionary<string, List<FightCoin>>();
    /// <summary>
    /// Holds the instantiated map roots, keyed by the exact path string given to InitScene.
    /// ReleaseScene, GetScene and GetSceneChild use the same key.
    /// </summary>
    private Dictionary<string, GameObject> SceneDict = new Dictionary<string, GameObject>();
    /// <summary>
    /// Release only clears this list and calls nothing on the props.
    /// </summary>
    private List<FightProp> propList = new List<FightProp>();
    /// <summary>
    /// Bundle names loaded through LoadBundle. The list keeps a name from loading twice, and
    /// UnloadBundle only unloads names it finds here.
    /// </summary>
    private List<string> bundlesList = new List<string>();
    private GameObject MainCamera;
    /// <summary>
    /// Stays null if "CameraRoot" was missing or had no CameraCtrl when the constructor ran. Most
    /// camera methods below use it without a check.
    /// </summary>
    private CameraCtrl cameraCtrl;
    /// <summary>
    /// Only InitSandbox assigns this. Methods that use it without a null check throw if they run
    /// first.
    /// </summary>
    private HallUICtrl hallUICtrl = null;
    /// <summary>
    /// Counter for coin ids. The first coin gets 1, and Release does not reset it, so ids keep
    /// rising across fights.
    /// </summary>
    private int cointCount = 0;
    /// <summary>
    /// The name of the last map prefab InitScene instantiated, with "(Clone)" removed.
    /// </summary>
    private string lastSceneName = "";

    /// <summary>
    /// Rebuilt from scratch on each InitScene call, mapping each shared material to the objects
    /// that render with it.
    /// </summary>
    private Dictionary<Material, List<GameObject>> combineList;
    /// <summary>
    /// Created once on first use and reused as the static-batch root for every material group in
    /// every InitScene call.
    /// </summary>
    private GameObject meshRoot;//江湖当前游戏场景地图  合并后的容器 不是合图
    /// <summary>
    /// The last target SetDoMoveToPosition worked out.
    /// </summary>
    private Vector3 doMovePostion;

    /// <summary>
    /// The camera root is looked up only here, so a "CameraRoot" created after construction is
    /// never picked up.
    /// </summary>
    public FightManager()
    {
        MainCamera = GameObject.Find("CameraRoot");
        if (MainCamera)
        {
            cameraCtrl = MainCamera.GetComponent<CameraCtrl>();
        }
    }

    public void GetFightPosition()
    {
    }
    public void ExitApplication()
    {
        Application.Quit();
    }

    public void Print()
    {
    }

    /// <summary>
    /// Needs the "UI_Object" bundle loaded first, for example through InitHallUICtrl. Returns null
    /// if the prefab is missing, or if the new object has no HallUICtrl; in that second case the
    /// object stays in the scene.
    /// </summary>
    public GameObject InitSandbox(string[] map_path_list)
    {
        // Splitting a string with no '/' gives a one-element array holding the whole name.
        GameObject prefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB("UI_Object"), "UI_Object".Split('/'));
        if (prefab == null) return null;
        GameObject go = GameObject.Instantiate(prefab);
        go.name = "UI_Object";
        hallUICtrl = go.GetComponent<HallUICtrl>();
        if (hallUICtrl)
        {
            hallUICtrl.InitSandbox(map_path_list);
            return hallUICtrl.mapList;
        }
        return null;
    }

    /// <summary>
    /// Needs InitSandbox to have run, because it throws while hallUICtrl is null.
    /// </summary>
    public GameObject GetSandbox(int index)
    {
        return hallUICtrl.GetSandbox(index);
    }

    public void SetSandboxCanTouch(bool isSwitch)
    {
        hallUICtrl.SetSandboxCanTouch(isSwitch);
    }

    public void InitSandboxCamPos()
    {
        hallUICtrl.InitSandboxCamPos();
    }

    /// <summary>
    /// Loads each map bundle synchronously, using the map-specific bundle split that InitScene also
    /// uses to find the prefab.
    /// </summary>
    public void LoadScene(string[] path_list)
    {
        foreach (var path in path_list)
        {
            APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetMapSplitAB(path)));
        }
    }
    async private void loadSceneAsync(string path)
    {
        await APP.ABResources.LoadBundleAsync(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(path)));
    }

    /// <summary>
    /// Needs a scene object named "Map", because GameObject.Find returns null otherwise and the
    /// next line throws. Prefabs that can't be found are logged and skipped, not fatal.
    /// </summary>
    public void InitScene(string[] path_list)
    {
        var mapobj = GameObject.Find("Map");
        var map = mapobj.transform;
        foreach (var path in path_list)
        {
            var prefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetMapSplitAB(path), StringHelper.GetMapSplitName(path));
            if (prefab==null){
              Debug.LogError("FightManager InitScene:obj " + path + " 为空");
              continue;
            }
            GameObject go = GameObject.Instantiate(prefab, map);
            // Ends up as the name of the last prefab that was instantiated, so "Town(Clone)" is
            // stored as "Town".
            lastSceneName = go.name.Replace("(Clone)", string.Empty);
            // An existing entry for the same path is replaced without destroying its old root.
            SceneDict[path] = go;
        }
        // Collects every renderer under "Map", including ones from maps loaded by earlier
        // InitScene calls, because they share the same parent.
        MeshRenderer[] objList = mapobj.GetComponentsInChildren<MeshRenderer>();
        this.combineList = new Dictionary<Material, List<GameObject>>();
        for (int i = 0; i < objList.Length; i++)
        {
            this.Add2CombineList(objList[i]);
        }
        int index = 0;
        // Makes one static-batch call per material group. With three distinct materials, Combine
        // runs three times against the same meshRoot.
        foreach (var combineItem in this.combineList)
        {
            index++;
            this.CreateStaticMesh(combineItem.Value, index);
        }
    }

    public string GetLastSceneName()
    {
        return lastSceneName;
    }

    // 将同材质的模型静态合批到合并容器下
    private void CreateStaticMesh(List<GameObject> objs, int index)
    {
        // Every group and every InitScene call share this one root.
        if (this.meshRoot == null)
        {
            this.meshRoot = new GameObject("CombineMesh");
        }
        GameObject[] models = new GameObject[objs.Count];
        for (int i = 0; i < objs.Count; i++)
        {
            models[i] = objs[i];
        }
        // After static batching, these objects' meshes are merged for rendering, so moving them at
        // runtime no longer moves what is drawn.
        StaticBatchingUtility.Combine(models, this.meshRoot);
    }

    /// <summary>
    /// 按材质加入到合批列表
    /// </summary>
    /// <param name="mr"></param>
    private void Add2CombineList(MeshRenderer mr)
    {
        // Renderers with no shared material are skipped. A renderer with several materials is
        // grouped only by its first one, since that is what sharedMaterial returns.
        if (mr.sharedMaterial != null)
        {
                if (!combineList.ContainsKey(mr.sharedMaterial))
                {
                    combineList.Add(mr.sharedMaterial, new List<GameObject>());
                }
                combineList[mr.sharedMaterial].Add(mr.gameObject);
        }
    }

    public void OpenShadowProjector()
    {
        if (cameraCtrl)
        {
            cameraCtrl.OpenShadowProjector();
        }
    }

    public void CloseShadowProjector()
    {
        if (cameraCtrl)
        {
            cameraCtrl.CloseShadowProjector();
        }
    }

    public void ReleaseScene(string[] path_list)
    {
        foreach (var path in path_list)
        {
            // The truthiness check skips roots that were already destroyed, because Unity treats a
            // destroyed object as false.
            if (SceneDict.ContainsKey(path) && SceneDict[path])
            {
                // The "Ornament" child is destroyed on its own before the root. The SceneDict
                // entry is kept, so GetScene later returns the destroyed object, not null.
                GameObject go = GameObjectHelper.Get(SceneDict[path], "Ornament") as GameObject;
                if (go)
                {
                    GameObject.Destroy(go);
                }
                GameObject.Destroy(SceneDict[path]);
            }
        }
    }


    /// <summary>
    /// The key is the path string given to InitScene, not the prefab's name.
    /// </summary>
    public GameObject GetScene(string sceneName)
    {
        if (SceneDict.ContainsKey(sceneName))
        {
            return SceneDict[sceneName];
        }
        LuaInterface.Debugger.LogError("GetScene：没有找到 " + sceneName + " 场景");
        return null;
    }

    /// <summary>
    /// Looks up the child by its key in the scene root's ReferenceCollector. Each kind of failure
    /// logs its own message and returns null.
    /// </summary>
    public GameObject GetSceneChild(string sceneName, string childName)
    {
        if (SceneDict.ContainsKey(sceneName))
        {
            ReferenceCollector rf = new ReferenceCollector();
            if (SceneDict[sceneName].TryGetComponent(out rf))
            {
                GameObject go = rf.Get<GameObject>(childName);
                if (go)
                {
                    return go;
                }
                else
                {
                    LuaInterface.Debugger.Log("GetScene: 【" + sceneName + "】 场景上没有【" + childName + "】 物体");
                    return null;
                }
            }
            else
            {
                LuaInterface.Debugger.Log("GetScene: 【" + sceneName + "】 场景上没有 【ReferenceCollector】 组件");
                return null;
            }
        }
        else
        {
            LuaInterface.Debugger.Log("GetScene：没有找到 【" + sceneName + "】 场景");
            return null;
        }

    }

    //获取场景上带名称的动画组件
    public Animator GetSceneAnimator(GameObject scene, string keyWord = "")
    {
        // Only direct children are searched. The default empty keyword matches every child, since
        // Contains("") is true.
        Animator animator = null;
        foreach (Transform child in scene.transform)
        {
            if (child.name.Contains(keyWord))
            {
                // A matching child without an Animator sets the variable to null, and the search
                // goes on. The method returns null when no child matches.
                if (child.TryGetComponent<Animator>(out animator))
                {
                    break;
                }
            }
        }
        return animator;
    }

    public FightMember CreateFightMember(int id, string game_model, float x, float y, float z, float face_x, float face_y, float face_z)
    {

        FightMember member = new FightMember();
        member.Initialize(id, game_model, x, y, z, face_x, face_y, face_z);
        // With id 7 and model "hero/a", the key becomes "7hero/a".
        MemberDict[id + game_model] = member;
        return member;
    }

    public FightBowling CreateFightBowling(int id, string gameModel, float x, float y, float z)
    {

        FightBowling member = new FightBowling();
        member.Initialize(id, gameModel, VectorHelper.ToVector3(x, y, z));
        BowlingDict[id] = member;
        return member;
    }

    /// <summary>
    /// The effect is not put in any dictionary, so the caller must dispose it.
    /// </summary>
    public FightEffect CreateFightEffect(string game_model, float x, float y, float z, float face_x, float face_y, float face_z, string effectState)
    {
        FightEffect effect = new FightEffect();
        effect.Initialize(game_model, x, y, z, face_x, face_y, face_z, effectState);
        return effect;
    }

    /// <summary>
    /// Needs a camera tagged MainCamera, because Camera.main is used directly and a missing camera
    /// throws.
    /// </summary>
    public FightEffect CreateCameraEffect(string game_model, float x = 0, float y = 0, float z = 0, float face_x = 0, float face_y = 0, float face_z = 0, string effectState = "")
    {
        FightEffect effect = new FightEffect();
        effect.Initialize(game_model, x, y, z, face_x, face_y, face_z, effectState);
        effect.SetParent(Camera.main.transform);
        // Runs after SetParent, so the x, y, z values are applied again once the effect sits under
        // the camera.
        effect.SetPosition(x, y, z);
        return effect;
    }

    public FightEffect CreateLoopEffect(string game_model, float x = 0, float y = 0, float z = 0, float face_x = 0, float face_y = 0, float face_z = 0)
    {
        string effectState = "loop";
        // When an effect for this model already exists, it is replayed and returned, and the new
        // position and facing are ignored.
        if (loopEffectDict.ContainsKey(game_model))
        {
            FightEffect oldEffect = loopEffectDict[game_model];
            oldEffect.Play();
            return oldEffect;
        }

        FightEffect effect = new FightEffect();
        effect.Initialize(game_model, x, y, z, face_x, face_y, face_z, effectState);
        loopEffectDict.Add(game_model, effect);
        return effect;
    }

    public FightEffect StopLoopEffect(string game_model, bool isDestroy = false)
    {
        if (loopEffectDict.ContainsKey(game_model))
        {
            FightEffect oldEffect = loopEffectDict[game_model];
            oldEffect.Stop();
            if (isDestroy)
            {
                // The entry is removed before Dispose, so a later CreateLoopEffect for the same
                // model builds a new effect. The disposed object is still returned to the caller.
                loopEffectDict.Remove(game_model);
                oldEffect.Dispose();
            }
            return oldEffect;
        }
        return null;
    }

    /// <summary>
    /// Obstacles made here are tagged "Obstacle" unless another tag is passed.
    /// </summary>
    public FightObstacle CreateFightObstacle(int id, string game_model, float x = 0, float y = 0, float z = 0, float face_x = 0, float face_y = 0, float face_z = 0, string obstacle_tag = "Obstacle")
    {
        FightObstacle obstacle = new FightObstacle();
        obstacle.Initialize(id, game_model, x, y, z, face_x, face_y, face_z, obstacle_tag);
        ObstacleDict[id] = obstacle;
        return obstacle;
    }


    /// <summary>
    /// Wraps a GameObject that already exists instead of loading a model, and gives it the
    /// "Obstacle" tag.
    /// </summary>
    public FightObstacle CreateCustomFightObstacle(int id, GameObject game_model_object)
    {
        FightObstacle obstacle = new FightObstacle();
        obstacle.InitializeCustom(game_model_object, id, "Obstacle");
        ObstacleDict[id] = obstacle;
        return obstacle;
    }

    public FightCoin CreateFightCoin(string game_model, float x = 0, float y = 0, float z = 0, float face_x = 0, float face_y = 0, float face_z = 0)
    {
        if (coinPool.ContainsKey(game_model))
        {
            FightCoin newCoin = null;
            List<FightCoin> poolList = coinPool[game_model];
            for (int i = 0; i < poolList.Count; i++)
            {
                // The first coin in the list that reports free is reset to the new position and
                // facing and reused.
                if (poolList[i].CheckIsFree())
                {
                    newCoin = poolList[i];
                    newCoin.ReInit(x, y, z, face_x, face_y, face_z);
                    return newCoin;
                }
            }

            // Only reached when every pooled coin is busy. With a pool of 3 in use, a 4th coin is
            // created and appended.
            newCoin = CreateFightCoinModel(game_model, x, y, z, face_x, face_y, face_z);
            poolList.Add(newCoin);
            return newCoin;
        }
        else
        {
            List<FightCoin> newPoolList = new List<FightCoin>();
            coinPool.Add(game_model, newPoolList);
            FightCoin newCoin = CreateFightCoinModel(game_model, x, y, z, face_x, face_y, face_z);
            newPoolList.Add(newCoin);
            return newCoin;
        }
    }

    /// <summary>
    /// Called directly, this makes a coin that belongs to no pool, so Release will not dispose it.
    /// </summary>
    public FightCoin CreateFightCoinModel(string game_model, float x = 0, float y = 0, float z = 0, float face_x = 0, float face_y = 0, float face_z = 0)
    {
        FightCoin coin = new FightCoin();
        coin.Initialize(game_model, x, y, z, face_x, face_y, face_z);
        // Increments before assigning, so after 5 coins the next id is 6.
        cointCount++;
        coin.SetId(cointCount);
        return coin;
    }

    public FightObstacle CreateTriggerObstacle(string game_model, int id, float x = 0, float y = 0, float z = 0, float scale_x = 0, float scale_y = 0, float scale_z = 0, float face_x = 0, float face_y = 0, float face_z = 0, string obstacle_tag = "Obstacle")
    {
        FightObstacle obstacle = new FightObstacle();
        obstacle.Initialize(id, game_model, x, y, z, face_x, face_y, face_z, obstacle_tag);
        // The scale parameters default to 0, so any scale left out reaches SetScale as zero.
        obstacle.SetScale(scale_x, scale_y, scale_z);
        obstacle.SetTrigger(true);
        ObstacleDict[id] = obstacle;
        return obstacle;
    }

    public FightProp CreateFightProp(string game_model, float x = 0, float y = 0, float z = 0)
    {
        FightProp prop = new FightProp();
        prop.Initialize(game_model, x, y, z);
        propList.Add(prop);
        return prop;
    }

    /// <summary>
    /// This and the other camera methods below call cameraCtrl without a null check, so they need a
    /// found CameraRoot.
    /// </summary>
    public void SetCameraSpeed(float speed)
    {
        cameraCtrl.SetCameraSpeed(speed);
    }

    public void InitHallUICtrl(string map_path_list)
    {
        // An empty string skips both loads. Otherwise this loads the "UI_Object" bundle that
        // InitSandbox reads, plus the bundle for the given path.
        if (map_path_list.Length > 0)
        {
            APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB("UI_Object")));
            APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(map_path_list)));
        }
    }

    public void SetMapMain(bool isMap)
    {
        if (hallUICtrl)
        {
            hallUICtrl.SetMapMain(isMap);
        }
    }
    /// <summary>
    /// Returns 0 when no hall UI exists yet.
    /// </summary>
    public int GetMapDayOrNight()
    {
        if (hallUICtrl)
        {
            return hallUICtrl.GetMapDayOrNight();
        }
        return 0;
    }

    public void SetCameraPos(float x, float y, float z)
    {
        cameraCtrl.SetCameraPos(x, y, z);
    }

    public void SetCameraOffset(float offsetX, float offsetY, float offsetZ)
    {
        cameraCtrl.SetCameraOffset(offsetX, offsetY, offsetZ);
    }

    public void SetCameraEulerAngles(float offsetX, float offsetY, float offsetZ)
    {
        cameraCtrl.SetCameraEulerAngles(offsetX, offsetY, offsetZ);
    }

    public CameraCtrl GetCameraCtrl()
    {
        return cameraCtrl;
    }


    public void SetCameraFollowVector(Vector3 vector3)
    {
        cameraCtrl.SetCameraMemberPos(vector3);

    }

    /// <summary>
    /// Returns the camera's viewport rectangle, not the camera object.
    /// </summary>
    public Rect GetMainCamera()
    {
        return cameraCtrl.GetCamera().rect;
    }

    /// <summary>
    /// Throws if the camera's transform has no parent.
    /// </summary>
    public GameObject GetMainCameraRoot()
    {
        return cameraCtrl.GetCamera().transform.parent.gameObject;
    }

    public void ShakeCamera()
    {
        cameraCtrl.ShakeCamera();
    }
    public Camera GetCamera()
    {
        return cameraCtrl.GetCamera();
    }

    public void PlayBackgroundMusic(string audioName, bool isLoop)
    {
        // Reloads from Resources/Audio/<audioName> on every call. A missing clip gives null,
        // because the cast is "as AudioClip".
        cameraCtrl.GetBackgroundAS().clip = Resources.Load("Audio/" + audioName) as AudioClip;
        cameraCtrl.GetBackgroundAS().loop = isLoop;
        cameraCtrl.GetBackgroundAS().Play();
    }

    /// <summary>
    /// Expects the combined id-and-model key that CreateFightMember builds.
    /// </summary>
    public FightMember GetFightMember(string id)
    {
        if (MemberDict.ContainsKey(id))
        {
            return MemberDict[id];
        }
        return null;

    }

    public FightBowling GetFightBowling(int id)
    {
        if (BowlingDict.ContainsKey(id))
        {
            return BowlingDict[id];
        }
        return null;
    }



    public void SetCameraMemberPos(Vector3 memberPos)
    {
        cameraCtrl.SetCameraMemberPos(memberPos);
    }

    public void InitSceneShadowProjector()
    {
        cameraCtrl.InitSceneShadowProjector();
    }

    public void SetCameraInitPos()
    {
        cameraCtrl.SetCameraInitPos();
    }

    public bool StopSceneShadowProjectorFollow()
    {
        return cameraCtrl.StopSceneShadowProjectorFollow();
    }

    public bool SceneShadowProjectorFollow()
    {
        return cameraCtrl.SceneShadowProjectorFollow();
    }

    /// <summary>
    /// This and the following Del methods dispose the object before removing its key. An unknown id
    /// does nothing.
    /// </summary>
    public void DelFightMember(string id)
    {
        if (MemberDict.ContainsKey(id))
        {
            MemberDict[id].Dispose();
            MemberDict.Remove(id);
        }
    }

    public void DelFightBowling(int id)
    {
        if (BowlingDict.ContainsKey(id))
        {
            BowlingDict[id].Dispose();
            BowlingDict.Remove(id);
        }
    }

    public void DelFightObstacle(int id)
    {
        if (ObstacleDict.ContainsKey(id))
        {
            ObstacleDict[id].Dispose();
            ObstacleDict.Remove(id);
        }
    }

    public void DelFightEffect(int id)
    {
        if (effectDict.ContainsKey(id))
        {
            effectDict[id].Dispose();
            effectDict.Remove(id);
        }
    }

    public int IsGameStart()
    {
        return isGameStart;
    }

    public void SetGameState(int IsStart)
    {
        isGameStart = IsStart;
    }


    /// <summary>
    /// Disposes and clears members, bowling objects, obstacles, effects and coin pools, and
    /// destroys scene roots. Loop effects, the bundle list and the coin id counter are left as they
    /// are.
    /// </summary>
    public void Release()
    {
        LuaInterface.Debugger.Log("!!!!!!!!!!FightManager!!!!!!!!!!!!!!!release===1");
        foreach (KeyValuePair<string, FightMember> entry in MemberDict)
        {
            entry.Value.Dispose();
        }
        MemberDict.Clear();

        LuaInterface.Debugger.Log("!!!!!!!!!!FightManager!!!!!!!!!!!!!!!release===2");
        foreach (KeyValuePair<int, FightBowling> entry in BowlingDict)
        {
            entry.Value.Dispose();
        }
        BowlingDict.Clear();

        LuaInterface.Debugger.Log("!!!!!!!!!!FightManager!!!!!!!!!!!!!!!release===3");
        foreach (KeyValuePair<int, FightObstacle> entry in ObstacleDict)
        {
            entry.Value.Dispose();
        }
        ObstacleDict.Clear();

        LuaInterface.Debugger.Log("!!!!!!!!!!FightManager!!!!!!!!!!!!!!!release===4");
        foreach (KeyValuePair<int, FightEffect> entry in effectDict)
        {
            entry.Value.Dispose();
        }
        effectDict.Clear();

        LuaInterface.Debugger.Log("!!!!!!!!!!FightManager!!!!!!!!!!!!!!!release===5");
        foreach (KeyValuePair<string, GameObject> entry in SceneDict)
        {
            GameObject.Destroy(entry.Value);
        }
        SceneDict.Clear();

        LuaInterface.Debugger.Log("!!!!!!!!!!FightManager!!!!!!!!!!!!!!!release===6");
        // coinPool[entry.Key] is the same list as entry.Value. The dictionary is only cleared
        // after the loop, so its enumeration stays valid.
        foreach (KeyValuePair<string, List<FightCoin>> entry in coinPool)
        {
            for (int i = 0; i < coinPool[entry.Key].Count; i++)
            {
                coinPool[entry.Key][i].Dispose();
            }
        }
        coinPool.Clear();
        LuaInterface.Debugger.Log("!!!!!!!!!!FightManager!!!!!!!!!!!!!!!release===7");

        propList.Clear();

    }

    public void ScenePathScan(int index)
    {
    }



    /// <summary>
    /// This list is reused on every call. The list returned is the same instance and is cleared by
    /// the next query, so callers that keep results must copy them.
    /// </summary>
    private List<int> ids = new List<int>();
    public List<int> OverlapMemberInSphere(float centerX, float centerY, float centerZ, float radius)
    {
        ids.Clear();
        // Checks every layer. An object with several colliders inside the sphere adds its id once
        // per collider.
        var cols = Physics.OverlapSphere(VectorHelper.ToVector3(centerX, centerY, centerZ), radius);
        for (int i = 0; i < cols.Length; i++)
        {
            if (cols[i].tag == "Monster" || cols[i].tag == "Player")
            {
                // A collider tagged "Monster" or "Player" without a TriggerEvent on its own
                // GameObject is skipped.
                TriggerEvent evt = cols[i].gameObject.GetComponent<TriggerEvent>();
                if (evt != null)
                {
                    ids.Add(evt.id);
                }
            }
        }
        return ids;
    }

    /// <summary>
    /// 震动坐标
    /// </summary>
    /// <param name="obj">物体</param>
    /// <param name="shake_x">震动幅值x</param>
    /// <param name="shake_y">震动幅值y</param>
    /// <param name="shake_z">震动幅值z</param>
    /// <param name="duration">震动时间</param>
    /// <param name="vibrato">震动频率</param>
    /// <param name="random">震动角度</param>
    /// <param name="fadeOut">是否平滑输出</param>
    public void DoShakePosition(GameObject obj, float shake_x = 1, float shake_y = 1, float shake_z = 1, float duration = 1, int vibrato = 10, float random = 90f, bool fadeOut = true)
    {
        if (obj == null)
            return;
        // Kills every tween on this transform, including moves and rotations started by the
        // helpers below. Killing an earlier shake runs its OnKill, which first puts back the
        // position it saved.
        obj.transform.DOKill();
        // Taken after DOKill, so an interrupted shake has already restored its start position and
        // this captures that restored position.
        Vector3 oldPos = obj.transform.localPosition;
        // OnKill also runs when the shake finishes and is killed automatically, so the object
        // always returns to oldPos.
        obj.transform.DOShakePosition(duration, VectorHelper.ToVector3(shake_x, shake_y, shake_z), vibrato, random, fadeOut, true).OnKill(() => onKillAction(obj, oldPos));
    }

    /// <summary>
    /// 主摄像机震动
    /// </summary>
    /// <param name="shake_x">震动幅值x</param>
    /// <param name="shake_y">震动幅值y</param>
    /// <param name="shake_z">震动幅值z</param>
    /// <param name="duration">震动时间</param>
    /// <param name="vibrato">震动频率</param>
    /// <param name="random">震动角度</param>
    /// <param name="fadeOut">是否平滑输出</param>
    public void CameraShake(float shake_x = 1, float shake_y = 1, float shake_z = 1, float duration = 1, int vibrato = 10, float random = 90f, bool fadeOut = true)
    {
        // Shakes the Camera.main object through DOTween, separately from CameraCtrl.ShakeCamera.
        DoShakePosition(Camera.main.gameObject, shake_x, shake_y, shake_z, duration, vibrato, random, fadeOut);
    }

    private void onKillAction(GameObject obj, Vector3 oldpos)
    {
        obj.transform.localPosition = oldpos;
    }

    /// <summary>
    /// 移动坐标
    /// </summary>
    /// <param name="obj">物体</param>
    /// <param name="x">x位置 （长半轴）</param>
    /// <param name="y">y位置 （短半轴）</param>
    /// <param name="z">z位置 （长半轴）</param>
    /// <param name="duration">移动时间</param>
    /// <param name="offset_x">偏移x位置 右</param>
    /// <param name="offset_y">偏移y位置 上</param>
    /// <param name="offset_z">偏移z位置 前</param>
    /// <param name="delay">延迟time 默认为 0</param>
    public Vector3 DoMoveToPosition(GameObject obj, float x, float y, float z, float duration, float offset_x = 0, float offset_y = 0, float offset_z = 0, float delay = 0)
    {
        // Returns Vector3.zero for a null object, which looks the same as a real target at the
        // origin.
        if (obj == null)
            return Vector3.zero;


        // The offsets follow the object's own axes. For an object with default rotation, offset_z
        // = 2 adds (0, 0, 2).
        Vector3 offsetTarget = offset_x * obj.transform.right + offset_y * obj.transform.up + offset_z * obj.transform.forward;
        Vector3 target = VectorHelper.ToVector3(x, y, z) + offsetTarget;
        // The target is returned as soon as the tween starts, not when it ends. Tweens already
        // running on the transform are not killed.
        obj.transform.DOMove(target, duration).SetDelay(delay);
        return target;
    }

    /// <summary>
    /// Works out the same target as DoMoveToPosition without tweening, and keeps it in
    /// doMovePostion.
    /// </summary>
    public Vector3 SetDoMoveToPosition(GameObject obj, float x, float y, float z, float offset_x = 0, float offset_y = 0, float offset_z = 0)
    {
        if (obj == null)
            return Vector3.zero;
        Vector3 offsetTarget = offset_x * obj.transform.right + offset_y * obj.transform.up + offset_z * obj.transform.forward;
        doMovePostion = VectorHelper.ToVector3(x, y, z) + offsetTarget;
        return doMovePostion;
    }



    /// <summary>
    /// 旋转
    /// </summary>
    /// <param name="obj">物体</param>
    /// <param name="x">x角度</param>
    /// <param name="y">y角度</param>
    /// <param name="z">z角度</param>
    /// <param name="duration">旋转时间</param>
    /// <param name="loopCount">循环次数 -1为死循环</param>
    /// <param name="easeType">转折类型</param>
    public void DoRotate(GameObject obj, float x, float y, float z, float duration, int loopCount, int easeType = 1, TweenCallback callback = null)
    {
        if (obj == null) return;
        var tp = new TweenParams();
        // The int is cast straight to DOTween's Ease enum, so 1 means Ease.Linear. With loopCount
        // -1 the callback never runs, because the tween never completes.
        tp.SetLoops(loopCount).SetEase((Ease)easeType);
        //要启动计时器并监听运行完的行动
        obj.transform.DOLocalRotate(new Vector3(x, y, z), duration, RotateMode.LocalAxisAdd).SetAs(tp).OnComplete(callback);

    }

    /// <summary>
    /// 获取鼠标指向的世界坐标
    /// </summary>
    /// <returns></returns>
    public Vector3 MouseToWorldPosition(string layerName = "CanWalk")
    {
        // The ray comes from Camera.main through the mouse, stops at 200 units and only hits the
        // named layer.
        Vector3 pos = Vector3.zero;//默认是（0，0，0）坐标
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 200, LayerMask.GetMask(layerName)))//Phsice发射一条射线,最后一个参数是射线的层级过滤
        {
            GameObject go = hit.collider.gameObject;
            pos = hit.point;
            Debug.Log("click object name is " + go.name + " , hit point " + pos.ToString());
        }
        // A miss returns Vector3.zero, which can't be told apart from a hit exactly at the origin.
        return pos;
    }

    /// <summary>
    /// 创建GameObject
    /// </summary>
    /// <param name="gameModel">路径</param>
    /// <param name="x">x位置 （长半轴）</param>
    /// <param name="y">y位置 （短半轴）</param>
    /// <param name="z">z位置 （长半轴）</param>
    /// <param name="rx">x角度</param>
    /// <param name="ry">y角度</param>
    /// <param name="rz">z角度</param>
    /// <returns></returns>
    public GameObject CreateGameObject(string gameModel, float x = 0, float y = 0, float z = 0, float rx = 0, float ry = 0, float rz = 0)
    {
        // The bundle is loaded synchronously on every call before the prefab lookup. A missing
        // prefab is logged and null is returned.
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(gameModel)));
        GameObject item = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(gameModel), StringHelper.StringToSplit(gameModel));
        if (item == null)
        {
            Debug.LogError("CreateGameObject.Initialize: game_model:" + gameModel + " 为空");
            return item;
        }
        Vector3 pos = new Vector3(x, y, z);
        Quaternion angle = Quaternion.Euler(rx, ry, rz);
        return GameObject.Instantiate(item, pos, angle);
    }

    /// <summary>
    /// 设置父节点
    /// </summary>
    /// <param name="parent">处理父节点名称</param>
    /// <param name="child">需要设置的物体</param>
    /// <returns></returns>
    public void SetParent(string parent, GameObject child)
    {
        if (child == null) return;
        // Finds the parent by name and throws if none is found. Assigning transform.parent keeps
        // the child's world position.
        var parent_transform = GameObject.Find(parent).transform;
        child.transform.parent = parent_transform;
    }

    /// <summary>
    /// 设置物体的父节点
    /// </summary>
    /// <param name="parent">父节点物体</param>
    /// <param name="child">需要设置的物体</param>
    public void SetParentByObj(GameObject parent, GameObject child)
    {
        // Throws if parent is null, because only child is checked.
        if (child == null) return;
        child.transform.parent = parent.transform;
    }

    /// <summary>
    /// 销毁物体
    /// </summary>
    /// <param name="go">物体</param>
    /// <param name="delay">延时 为0时，立刻销毁</param>
    /// <returns></returns>
    public void DestoryGameObject(GameObject go, float delay = 0)
    {
        // A delay of 0 destroys the object at the end of the current frame, not at once.
        GameObject.Destroy(go, delay);
    }

    public void SetGameObjectPosition(GameObject go, float x = 0, float y = 0, float z = 0)
    {
        if (go == null) return;
        go.transform.position = new Vector3(x, y, z);
    }

    public void SetGameObjectLocalPosition(GameObject go, float x = 0, float y = 0, float z = 0)
    {
        if (go == null) return;
        go.transform.localPosition = new Vector3(x, y, z);
    }

    public void SetGameObjectRotation(GameObject go, float x = 0, float y = 0, float z = 0)
    {
        if (go == null) return;
        // Sets local Euler angles, so the result is relative to the parent's rotation.
        go.transform.localEulerAngles = new Vector3(x, y, z);
    }

    /// <summary>
    /// 获取两个坐标之间的距离
    /// </summary>
    /// <returns></returns>
    public float GetDistance(float x1, float y1, float z1, float x2, float y2, float z2)
    {
        Vector3 v1 = VectorHelper.ToVector3(x1, y1, z1);
        Vector3 v2 = VectorHelper.ToVector3(x2, y2, z2);
        return Vector3.Distance(v1, v2);
    }

    /// <summary>
    /// 获取UIPanel中fairy UI
    /// </summary>
    /// <param name="uiObj">UI物体</param>
    /// <returns></returns>
    public FairyGUI.GComponent GetUIPanel(GameObject uiObj)
    {
        // Throws if the object has no FairyGUI UIPanel component.
        return uiObj.GetComponent<FairyGUI.UIPanel>().ui;
    }

    public void SetUIPosition(FairyGUI.GComponent c, float x, float y, float z)
    {
        c.position = new Vector3(x, y, z);
    }

    /// <summary>
    /// 尝试加载视频 不会请求广告
    /// </summary>
    /// <param name="adId">广告位Id</param>
    public void TryLoadVideo(string adId)
    {
        AppMidManager.Instance.Ad_loadVideo(adId);
    }


    /// <summary>
    /// 尝试观看视频
    /// </summary>
    /// <param name="positionId"></param>
    /// <param name="taskId"></param>
    /// <param name="sdkId"></param>
    /// <param name="video_id"></param>
    public void TryWatchVideo(int positionId, int taskId, int sdkId, string video_id, string index)
    {
        AppMidManager.Instance.Ad_loadAndShowVideo(positionId, taskId, sdkId, video_id, index);
    }

    /// <summary>
    /// 播放动画 会重刷动画
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="clipName"></param>
    /// <param name="speedpercent"></param>
    public void PlayAnimation(GameObject obj, string clipName, float speedpercent = 100f)
    {
        // Searches the object and its children and uses the first Animator found. Does nothing
        // when there is none.
        var animator = obj.GetComponentInChildren<Animator>();
        if (animator == null) return;
        // Layer 0 from normalized time 0, so the clip restarts even if it is already playing.
        animator.Play(clipName, 0, 0);
        // A percentage, so 100 gives speed 1 and 50 gives 0.5. The speed stays on the Animator
        // after the clip changes.
        float animSpeed = speedpercent / 100;
        animator.speed = animSpeed;
    }

    public GameObject GetCollectNode(GameObject parent, string nodeKey)
    {
        return GameObjectHelper.Get(parent, nodeKey) as GameObject;
    }

    public void SetSandboxCanTouch(string boxName, bool canTouch)
    {
        hallUICtrl.SetSandboxCanTouch(boxName, canTouch);
    }

    public void SetUIObjToGRoot()
    {
        if (hallUICtrl)
        {
            hallUICtrl.SetUIObjToGRoot();
        }
    }

    /// <summary>
    /// 释放加载出来的素材
    /// </summary>
    public void UnloadRes()
    {
        // UnloadUnusedAssets runs asynchronously and is not awaited, so the GC.Collect right after
        // may run before unloading finishes.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }


    /// <summary>
    /// 加载ab包
    /// </summary>
    /// <param name="bundleName"></param>
    public void LoadBundle(string bundleName)
    {
        // Names are matched as raw strings. Loading "a/b" twice loads the bundle once, and bundles
        // loaded by other methods here are not tracked.
        if (bundlesList.IndexOf(bundleName) == -1)
        {
            APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(bundleName)));
            bundlesList.Add(bundleName);
        }

    }
    /// <summary>
    /// 释放ab包
    /// </summary>
    /// <param name="bundleName"></param>
    public void UnloadBundle(string bundleName)
    {
        // Only names that LoadBundle loaded are unloaded. Other names are ignored.
        if (bundlesList.IndexOf(bundleName) != -1)
        {
            APP.ABResources.UnloadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(bundleName)));
            bundlesList.Remove(bundleName);
        }
    }

    /// <summary>
    /// Calls cameraCtrl without a null check, like CloseShadow below.
    /// </summary>
    public void OpenShadow()
    {
        cameraCtrl.OpenShadow();
    }

    public void CloseShadow()
    {
        cameraCtrl.CloseShadow();
    }

}
