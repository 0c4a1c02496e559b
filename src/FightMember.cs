/*
 * Wraps one spawned fight character. Initialize loads a model from an asset bundle, instantiates
 * it under a new root object, wires trigger callbacks on its "Collider" child and on up to ten
 * "Weapon" children, and hooks Update into GameLoop.onUpdate. Trigger hits go to Lua through
 * APP.EventManager.CallLuaFunc with this member's id and the other side's TriggerEvent id, and
 * each kind of hit is throttled by its own time window. Several sources move the same transform:
 * CharacterCtrl for touch input, CharacterController.SimpleMove for knock-back, DOTween tweens and
 * sequences, and per-frame MoveTowards steps. Most methods read member, so Initialize must run
 * first; Dispose unhooks Update and destroys the root, the effect container and the aim line.
 */
using DG.Tweening;
using System;
using UnityEngine.Rendering;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dispose is the only place Update is removed from GameLoop.onUpdate, so an instance dropped
/// without Dispose keeps being called every frame.
/// </summary>
public class FightMember : IDisposable
{
    /// <summary>
    /// Identity passed as the first argument of every Lua collision callback and written into each
    /// TriggerEvent this class adds, so other members can report this one by id.
    /// </summary>
    int id;
    /// <summary>
    /// The instantiated model, whose parent is the root made in Initialize. Once Dispose nulls it,
    /// the getters fall back to lastestPos or zero.
    /// </summary>
    GameObject member;
    GameObject lightObj;
    /// <summary>
    /// Created only when the model root itself carries a CharacterController (cc); TouchBegin and
    /// TouchEnd drive it.
    /// </summary>
    CharacterCtrl ct;
    /// <summary>
    /// Copied into ct on each TouchBegin, so SetSpeed takes effect at the next touch and not during
    /// a drag.
    /// </summary>
    int moveSpeed = 0;
    Animator animator;
    TriggerEvent triggerEvent;
    Action<int> reachedCallBack;
    Renderer renderer;
    AudioSource audioSource;
    /// <summary>
    /// Seconds the current non-looping clip has played, reset by PlayAudio and by Update when it
    /// stops the clip.
    /// </summary>
    float playTime = 0f;
    AboutVFXGhostTrail ghostTrail;
    BoxCollider boxCollider;
    BoxCollider weaponBoxCollider;
    Rigidbody rigidbody;
    GameObject colliderObj;
    bool isNpc = false;
    CharacterController cc;
    Vector3 lookPos;
    Vector3 lookDir;
    GameObject weapon;
    AnimationCallBack aniCallBack;
    //自己造成伤害时触发间隔
    float weaponTriggerInterval = 0.5f;
    /// <summary>
    /// Minimum seconds between member-to-member reports. Enter and stay share
    /// lastMemberTriggerTime, so a stay event just after an enter is not reported twice.
    /// </summary>
    float memberTriggerInterval = 1f;
    /// <summary>
    /// The same kind of window for obstacle reports, shared by enter and stay through
    /// lastObstacleTriggerTime.
    /// </summary>
    float obstacleTriggerInterval = 0.1f;
    /// <summary>
    /// Copied into CanGotoPosition when a sequence started by PlaySequence completes.
    /// </summary>
    bool AiCanMove = true;
    /// <summary>
    /// Cleared by InitSequence and restored from AiCanMove in onFinishSequence.
    /// </summary>
    bool CanGotoPosition = true;
    /// <summary>
    /// One tween sequence shared by HitBack and by the InitSequence, Add and PlaySequence builder.
    /// HitBack skips while it is playing, and the trigger handlers kill it on walls and obstacles.
    /// </summary>
    private DG.Tweening.Sequence HitBackSequence;
    float release_dis = 2f;
    //是否锁关天赔触发
    bool IsLockTriggerFlag = false;

    //武器触发器
    List<TriggerEvent> weaponTriggerEventList = new List<TriggerEvent>();
    /// <summary>
    /// Starts locked, so weapon hits are ignored until SetLockWeaponTrigger(1) unlocks them.
    /// </summary>
    bool IsLockWeaponTriggerFlag = true;
    float weaponTriggerLastTime = 0f;//武器触发时间
    float lastMemberTriggerTime = 0f;//对于角色触发时间

    float lastObstacleTriggerTime = 0f;//对于障碍物触发时间

    //模型动态集合，模型字典
    Dictionary<string, GameObject> modelDict = new Dictionary<string, GameObject>();

    //节点字典
    Dictionary<string, GameObject> nodeDict = new Dictionary<string, GameObject>();

    //孩子节点，其他父节点下的
    Dictionary<string, GameObject> childDict = new Dictionary<string, GameObject>();

    /// <summary>
    /// Value returned by the position getters once the model is gone. It is seeded with the spawn
    /// position and refreshed by GetPosition, GetBodyPosition and GetHeightPosition.
    /// </summary>
    Vector3 lastestPos = Vector3.zero;

    /// <summary>
    /// While set, Update moves the model toward this object every frame; StopMoveToMember clears
    /// it.
    /// </summary>
    GameObject moveTowardTarget;
    /// <summary>
    /// moveToTarget steps speed / 100 units per frame and does not scale by deltaTime. So 20 gives
    /// 0.2 units a frame, about 12 units a second at 60 frames.
    /// </summary>
    float speed = 20f;
    /// <summary>
    /// Made on the first CreateAimLine call and reused after that; CreateAimLine writes three
    /// points into it: start, midpoint and end.
    /// </summary>
    LineRenderer lineRenderer;
    GameObject shadowProjectorObjects;
    VisbleEvent visbleEvent;

    /// <summary>
    /// When hitBackFlag is on, Update calls SimpleMove with hitBackDir * hitBackSpeed every frame,
    /// a velocity in units per second.
    /// </summary>
    float hitBackSpeed;
    Vector3 hitBackDir;
    bool hitBackFlag = false;
    /// <summary>
    /// End point of the line drawn by CreateAimLine in "target" mode.
    /// </summary>
    Vector3 aimPosition;

    //射线检测；
    Ray ray;
    /// <summary>
    /// ray and hit are reused by each non-target CreateAimLine call.
    /// </summary>
    RaycastHit hit;

    //攻击范围
    int attackRang = 0;

    //保龄球
    BowlingCtrl bc;

    //Effect栈
    GameObject effects;
    /// <summary>
    /// Aim line kept at y 0.2 and z 20, while Update copies the model's x into it.
    /// </summary>
    GameObject aimLine;
    /// <summary>
    /// When the prefab is missing, this only loads the bundle, logs and returns. member then stays
    /// null and Update is never hooked, so the instance does nothing.
    /// </summary>
    public void Initialize(int _id, string game_model, float x, float y, float z, float face_x, float face_y, float face_z)
    {
        id = _id;
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(game_model)));
        GameObject prefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(game_model), StringHelper.StringToSplit(game_model));
        if (prefab == null)
        {
            Debug.LogError("FightMember.Initialize: game_model:" + game_model + " 为空");
            return;
        }
        lastestPos = VectorHelper.ToVector3(x, y, z);
        member = GameObject.Instantiate(prefab, lastestPos, Quaternion.identity);
        // Unity names a clone "X(Clone)". Replacing that part with the id gives, for a prefab
        // "Hero" and id 7, "Hero(7)", so each member's objects can be told apart by id.
        member.name = member.name.Replace("(Clone)", string.Format("({0})", id));
        Quaternion face = Quaternion.Euler(VectorHelper.ToVector3(face_x, face_y, face_z));
        member.transform.rotation = face;

        // The root shares the model's tag and sits 30 units above it. SetParent keeps the model's
        // world position, so the model starts 30 units below the root; SetPosition and
        // SetEulerAngles later move the root rather than the model.
        GameObject root_obj = new GameObject("member_father(" + member.name + ")");
        root_obj.tag = member.tag;
        root_obj.transform.position = member.transform.position + VectorHelper.ToVector3(0, 30f, 0);
        member.transform.SetParent(root_obj.transform);


        // The effect container is not parented to the model. Update copies only the model's
        // position into it each frame, so effects follow the model without turning with it.
        effects = new GameObject();
        effects.name = member.name + "_effect_list";
        // Destroy takes effect at the end of the frame, after which the model has no Rigidbody of
        // its own.
        UnityEngine.Object.Destroy(member.GetComponent<Rigidbody>());
        // The model's parts that animation, audio, flash, ghost trail, triggers and touch move use.
        animator = member.GetComponentInChildren<Animator>();
        if (animator)
        {
            // The callback component goes on the Animator's object, which may be a child, and is
            // given this id.
            aniCallBack = animator.gameObject.AddComponent<AnimationCallBack>();
            aniCallBack.Init(id, animator);
        }
        audioSource = member.GetComponent<AudioSource>();
        renderer = member.GetComponentInChildren<SkinnedMeshRenderer>();
        // Body trigger callbacks. Without a "Collider" child no body collisions are reported and
        // triggerEvent stays null.
        colliderObj = GetMemberChild("Collider");
        if (colliderObj)
        {
            triggerEvent = colliderObj.AddComponent<TriggerEvent>();
            triggerEvent.id = id;
            triggerEvent.onEnterAction = OnTriggerEnter;
            triggerEvent.onStayAction = OnTriggerStay;
        }
        // Only a CharacterController on the model root counts, not one on a child. Without it both
        // cc and ct are null and touch movement does nothing.
        if (member.TryGetComponent(out cc))
        {
            ct = new CharacterCtrl(member);
        }
        // Weapons are set up after the body trigger, and their TriggerEvents carry the same id.
        InitWeapon();
        // A model tagged "Bowling" gets a BowlingCtrl built on the root, and the bowling methods
        // below forward to it.
        if (member.CompareTag("Bowling"))
        {
            bc = new BowlingCtrl(root_obj);
        }

        // Created once per instance from the Bowling bundle. A missing prefab only logs; aimLine
        // stays null, so Update and SetActive skip it.
        if (aimLine == null)
        {
            GameObject aimLineObj = GameObjectHelper.GetObjectInABPaths("Bowling", StringHelper.StringToSplit("Bowling/AimLine"));
            if (aimLineObj == null)
            {
                Debug.LogError("FightMember.Initialize: game_model:" + game_model + " 为空");
            }
            else
            {
                aimLine = GameObject.Instantiate(aimLineObj);
                aimLine.transform.position = VectorHelper.ToVector3(0f, 0.2f, 20f);
            }
        }
        // Hooked last, so Update only runs for members whose model was created.
        GameLoop.onUpdate += Update;
    }
    public void AddEffect(GameObject obj, float x, float y, float z)
    {
        // The container has identity rotation and unit scale and follows the model's position, so
        // the offset is in world axes: (0, 2, 0) keeps the effect two units above the model
        // whichever way it faces.
        obj.transform.SetParent(effects.transform);
        obj.transform.localPosition = VectorHelper.ToVector3(x, y, z);
    }

    public GameObject GetEffectObj()
    {
        return effects;
    }
    public void SetMaxLeftRight(float maxX)
    {
        // Does nothing unless the model was tagged "Bowling".
        if(bc != null)
        {
            bc.SetMaxLeftRight(maxX);
        }
    }

    public void SetBowlingTouch(bool isTouch,int type)
    {
        if (bc != null)
        {
            bc.SetTouchDown(isTouch);
            // Releasing the touch while switching to Shoot also disposes the bowling controller.
            BowlingStateType bst = (BowlingStateType)type;
            bc.ChangeState(bst);
            if(isTouch == false && bst == BowlingStateType.Shoot)
            {
                bc.Dispose();
            }
        }
    }

    public int GetBowlingTouchState()
    {
        if(bc != null)
        {
            // 0 is also what members without a BowlingCtrl return.
            return bc.GetBowlingTouchState();
        }
        return 0;
    }

    public void SetShadowListObject(GameObject obj)
    {
        shadowProjectorObjects = obj;
    }

    public void SetFace(float face_x, float face_y, float face_z)
    {
        Quaternion face = Quaternion.Euler(VectorHelper.ToVector3(face_x, face_y, face_z));
        // Sets the model's world rotation, so any root rotation from SetEulerAngles no longer
        // shows on the model.
        member.transform.rotation = face;
    }

    public void PlayAudio(string audioName, bool isLoop)
    {
        if (audioSource != null)
        {
            // The clip comes from Resources under "Audio/", not from an asset bundle. Resetting
            // playTime restarts the timer Update uses to stop non-looping clips.
            audioSource.clip = Resources.Load("Audio/" + audioName) as AudioClip;
            audioSource.loop = isLoop;
            playTime = 0f;
            audioSource.Play();
        }
    }

    void Update()
    {
        // Both follow the model each frame; the aim line keeps its fixed y and z.
        if (effects)
        {
            effects.transform.position = member.transform.position;
        }
        if (aimLine)
        {
            aimLine.transform.position = VectorHelper.ToVector3(member.transform.position.x, 0.2f, 20f);
        }

        // Non-looping clips are stopped and cleared by elapsed time. With a 1.5 s clip, playTime
        // adds each deltaTime, and at 1.5 s the clip is set to null. Clearing it matters because
        // TouchBegin only starts the walk sound when no clip is set.
        if (audioSource != null && audioSource.clip != null)
        {
            if (audioSource.isPlaying && !audioSource.loop)
            {
                playTime += Time.deltaTime;
                if (playTime >= audioSource.clip.length)
                {
                    playTime = 0f;
                    audioSource.clip = null;
                    audioSource.Stop();
                }
            }
        }

        // A destroyed target or model makes this test false, so the chase stops without
        // StopMoveToMember.
        if (moveTowardTarget && member)
        {
            moveToTarget();
        }

        if (hitBackFlag)
        {
            // Runs every frame until SetHitBackFlag(false), which SetActive(false) and Dispose
            // also call. SimpleMove takes a per-second velocity and adds gravity.
            cc.SimpleMove(hitBackDir * hitBackSpeed);
        }
    }
    /// <summary>
    /// 尸体死亡
    /// </summary>
    public void SetDie()
    {
    }
    //尸体死亡飞出
    public void SetDieFly(float explodePosX, float explodePosY, float explodePosZ, float minHeight, float maxHeight, float configDis, float flyTime, float flyCount)
    {
        // The end point lies on the horizontal line through the blast and the body, configDis from
        // the blast. With the body 2 units from the blast and configDis 5, distance is 3, so the
        // body moves 3 units away and ends 5 from the blast. At 8 units away, distance is -3 and
        // the body moves 3 units toward it. A body exactly on the blast has a zero direction and
        // does not move sideways.
        if (member)
        {
            Vector3 explodePos = VectorHelper.ToVector3(explodePosX, explodePosY, explodePosZ);
            Vector3 memberPos = member.transform.position;
            Vector3 disVec = (VectorHelper.ToVector3(explodePos.x, 0, explodePos.z) - VectorHelper.ToVector3(memberPos.x, 0, memberPos.z)).normalized;
            float distance = -Vector3.Distance(VectorHelper.ToVector3(explodePos.x, 0, explodePos.z), VectorHelper.ToVector3(memberPos.x, 0, memberPos.z)) + configDis;
            Vector3 endPos = member.transform.position + disVec * (-distance);
            Vector3 result = VectorHelper.ToVector3(endPos.x, memberPos.y, endPos.z);


            // Each axis gets a random extra spin from 360 up to 360 * flyCount degrees, so
            // flyCount 3 allows up to 1080.
            float x = UnityEngine.Random.Range(360f, 360f * flyCount);
            float y = UnityEngine.Random.Range(360f, 360f * flyCount);
            float z = UnityEngine.Random.Range(360f, 360f * flyCount);

            // The body rises to a random height between minHeight and maxHeight above its start
            // over the first half of flyTime, then falls back to its start height in the second
            // half. x, z and rotation run for the whole time.
            float yheigh = UnityEngine.Random.Range(result.y + minHeight, result.y + maxHeight);
            Sequence sequence = DOTween.Sequence();
            sequence.Append(member.transform.DOMoveX(result.x, flyTime).SetEase(Ease.OutQuad));
            sequence.Insert(0, member.transform.DOMoveZ(result.z, flyTime).SetEase(Ease.OutQuad));
            sequence.Insert(0, member.transform.DOMoveY(yheigh, flyTime / 2f).SetEase(Ease.OutCirc));

            sequence.Insert(0, member.transform.DOLocalRotate(VectorHelper.ToVector3(x, y, z), flyTime, RotateMode.WorldAxisAdd).SetEase(Ease.Linear));
            sequence.Insert(0 + flyTime / 2f, member.transform.DOMoveY(result.y, flyTime / 2f).SetEase(Ease.InQuad));
        }
    }
    public void Dispose()
    {
        triggerEvent = null;
        // Unhooked first, so this instance is no longer called each frame once its objects are
        // destroyed below.
        GameLoop.onUpdate -= Update;
        SetHitBackFlag(false);
        // The root made in Initialize, the effect container and the aim line go with the model.
        if (member)
        {
            // Destroying the root also destroys the model and everything parented under it. member
            // is tested first because the root is reached through it.
            GameObject.Destroy(member.transform.parent.gameObject);
        }
        GameObject.Destroy(effects);
        GameObject.Destroy(aimLine);
        GameObject.Destroy(member);
        // From here on, GetMemberChild logs an error on every call.
        member = null;
        if (ct != null)
        {
            ct.Dispose();
        }
        if (bc != null)
        {
            bc.Dispose();
        }
    }
    //设置人物行动速度
    public void SetSpeed(int speed)
    {
        // Only stored here; TouchBegin copies it into ct.
        moveSpeed = speed;
    }
    public void SetPosition(float x, float y, float z)
    {
        // Moves the root, so the model keeps its offset from it. Right after Initialize that
        // offset is 30 units down, and SetPosition(0, 30, 0) puts the model at y 0. Tweens that
        // move the model itself change this offset.
        member.transform.parent.position = VectorHelper.ToVector3(x, y, z);
    }
    public void SetEulerAngles(float x, float y, float z)
    {
        // Rotates the root, so with the offset from Initialize the model swings around a point 30
        // units above it instead of turning in place.
        member.transform.parent.eulerAngles = VectorHelper.ToVector3(x, y, z);
    }
    public void SetScale(float x, float y, float z)
    {
        if (member)
        {
            member.transform.localScale = VectorHelper.ToVector3(x, y, z);
        }
    }
    public Vector3 GetScale()
    {
        // Local scale relative to the root; zero once the model is gone.
        if (member)
        {
            return member.transform.localScale;
        }
        return Vector3.zero;
    }
    public void Stop()
    {
    }
    public void GotoPosition(float x, float y, float z, Action<int> cb = null, bool autoFindPath = true)
    {
    }

    /// <summary>
    /// 到达
    /// </summary>
    public void ReachedCallBack()
    {
        // Invoked with this member's id when a reach callback is set.
        if (reachedCallBack != null)
        {
            reachedCallBack(id);
        }
    }

    public void TouchBegin(float x, float y)
    {
        // The touch vector becomes a ground direction, with touch y mapped to -z: a touch of (1,
        // 2) gives (1, 0, -2).
        if (ct != null)
        {
            ct.moveSpeed = moveSpeed;
            ct.isDown = true;
            ct.disNormal = VectorHelper.ToVector3(x, 0f, -y);
        }

        // The looping walk sound starts only when no clip is set, so a clip still held from
        // PlayAudio is not replaced.
        if (audioSource != null && audioSource.clip == null)
        {
            audioSource.clip = Resources.Load("Audio/hero_walk") as AudioClip;
            audioSource.loop = true;
            audioSource.Play();
        }
    }

    public void TouchEnd()
    {
        if (ct != null)
        {
            ct.TouchEnded();
        }

        // Stops any audio, including a clip started by PlayAudio, not just the walk sound.
        if (audioSource != null)
        {
            audioSource.clip = null;
            audioSource.loop = false;
            audioSource.Stop();
        }
    }
    /// <summary>
    /// 获取位置
    /// </summary>
    /// <returns></returns>
    public Vector3 GetPosition()
    {
        // Refreshes lastestPos on each call, so the last known position survives Dispose.
        if (member)
        {
            lastestPos = member.transform.position;
            return member.transform.position;
        }
        return lastestPos;
    }
    /// <summary>
    /// 获取人物身体的位置
    /// </summary>
    /// <returns></returns>
    public Vector3 GetBodyPosition()
    {
        if (member)
        {
            Vector3 temp = member.transform.position;
            // The collider's center offsets are added to the model's world position axis by axis,
            // without rotation or scale. A center of (0, 1, 0) raises the result by one unit.
            temp.x += GetMemberChild("Collider").GetComponent<BoxCollider>().center.x;
            temp.y += GetMemberChild("Collider").GetComponent<BoxCollider>().center.y;
            temp.z += GetMemberChild("Collider").GetComponent<BoxCollider>().center.z;
            lastestPos = temp;
            return temp;
        }
        return lastestPos;
    }

    /// <summary>
    /// 获取人物身体的中心
    /// </summary>
    /// <returns></returns>
    public Vector3 GetCenterPosition()
    {
        if (member)
        {
            Vector3 temp = member.transform.position;
            // Reads the "Center" child's world position. Unlike the other getters, it does not
            // refresh lastestPos.
            GameObject centerObj = GetMemberChild("Center");
            temp.x = centerObj.transform.position.x;
            temp.y = centerObj.transform.position.y;
            temp.z = centerObj.transform.position.z;
            return temp;
        }
        return lastestPos;
    }

    /// <summary>
    /// 获取头顶位置
    /// </summary>
    /// <returns></returns>
    public Vector3 GetHeightPosition()
    {
        if (member)
        {
            Vector3 temp = member.transform.position;
            // Adds the box's full height to the model's y. Once the model is gone it returns zero,
            // not lastestPos.
            temp.y += GetMemberChild("Collider").GetComponent<BoxCollider>().size.y;
            lastestPos = temp;
            return temp;
        }
        return Vector3.zero;
    }


    public Vector3 GetRotation()
    {
        if (member)
        {
            // NPCs turn the model itself, while others turn the "Character" child that
            // LookAtTarget rotates, so that child holds their facing.
            if (isNpc)
            {
                return member.transform.eulerAngles;
            }
            else
            {
                return GetMemberChild("Character").transform.eulerAngles;
            }
        }
        return Vector3.zero;
    }

    public Vector3 GetForward()
    {
        if (member)
        {
            if (isNpc)
            {
                return member.transform.forward;
            }
            else
            {
                // The same NPC split as GetRotation.
                return GetMemberChild("Character").transform.forward;
            }
        }
        return Vector3.zero;
    }

    public Vector3 GetRight()
    {
        if (member)
        {
            // Always the model's right, even for non-NPCs, whose facing is on the "Character"
            // child.
            return member.transform.right;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// 获取发射点朝向pos的欧拉角
    /// </summary>
    /// <param name="pos"></param>
    public Vector3 GetPosToMemberEuler(Vector3 pos)
    {
        // The direction starts at the "Bullet" child, so a target straight along +x from it gives
        // a yaw of 90. Without that child the result is zero.
        GameObject bulletPoint = GameObjectHelper.Get(member, "Bullet") as GameObject;
        if (bulletPoint)
        {
            return Quaternion.LookRotation((pos - bulletPoint.transform.position).normalized).eulerAngles;
        }
        return Vector3.zero;
    }

    public void PlayAnimation(string clipName, float speedpercent = 100)
    {
        if (animator == null)
        {
            return;
        }
        // Restarts the state at normalized time 0 on layer 0, so a clip already playing starts
        // over. The percent becomes animator.speed: 100 gives 1 and 50 gives half speed, for the
        // whole Animator.
        animator.Play(clipName, 0, 0);
        float speed = speedpercent / 100f;
        animator.speed = speed;
    }

    public void FireBullet(string nodeName, int bulletId, string effect, float speed) { }

    public void SetAI(Vector3 target, float Speed = 2.0f)
    {
    }

    public int GetMemberId()
    {
        return id;
    }

    public GameObject GetGameObject()
    {
        return member;
    }

    public Vector3 LookAtTarget(GameObject target, bool isNpc)
    {
        // The target is flattened to this model's height so that only the yaw is computed. The
        // returned value is the target's real position, y included.
        Vector3 target_pos = new Vector3(target.transform.position.x, GetPosition().y, target.transform.position.z);
        Vector3 n = new Vector3(0, -1, 0);
        Vector3 dis = (target_pos - (member.transform.position));//这里是你需要求角度的两个物体
        // Worked cases: dis (1, 0, 0) gives angle 90, cross (0, -1, 0), sign +1 and yaw 90. dis
        // (-1, 0, 0) gives sign -1, signed angle -90 and yaw 270.
        float angle = Vector3.Angle(dis.normalized, Vector3.forward);//求出两向量之间的夹角
        float sign = Mathf.Sign(Vector3.Dot(n, Vector3.Cross(dis.normalized, Vector3.forward)));//求出夹角的sgin符号（-1或者1）
        float signed_angle = angle * sign;//结果与Vector3.forward 的角度 顺时针增大 （-180——180）
        float yaw = signed_angle <= 0 ? 360 + signed_angle : signed_angle; //（0——360）

        // The isNpc parameter, not the field, picks which object turns; the 0.1 s tween takes the
        // short way round.
        if (isNpc)
        {
            member.transform.DORotate(new Vector3(0, yaw, 0), 0.1f, RotateMode.Fast).SetEase(Ease.Linear);
        }
        else
        {
            GetMemberChild("Character").transform.DORotate(new Vector3(0, yaw, 0), 0.1f, RotateMode.Fast).SetEase(Ease.Linear);
        }
        
        return target.transform.position;
    }

    public GameObject GetMemberChild(string childName)
    {
        // Returns null with an error log once the model is gone. Otherwise the lookup goes through
        // GameObjectHelper.Get, and a result that is not a GameObject becomes null through the as
        // cast.
        if (member == null)
        {
            Debug.LogError("FightMember.GetMemberChild member 为空");
            return null;
        }
        return GameObjectHelper.Get(member, childName) as GameObject;
    }

    //关于角色触发
    public void OnTriggerEnter(Collider other)
    {
        // Body triggers are ignored while SetLockTrigger(1) holds. Only objects carrying a
        // TriggerEvent are reported, since their id is the second Lua argument; tags not listed
        // below are ignored.
        if (IsLockTriggerFlag)
        {
            return;
        }

        TriggerEvent trigger_event;
        switch (other.tag)
        {
            case "Obstacle":
                // The running hit-back sequence is killed on any obstacle contact, even one the
                // 0.1 s window then keeps from being reported.
                if (HitBackSequence != null && HitBackSequence.IsPlaying())
                {
                    DG.Tweening.TweenExtensions.Kill(HitBackSequence);
                }
                if (other.gameObject.TryGetComponent<TriggerEvent>(out trigger_event))
                {
                    // For example, a report at 2.00 s blocks both enter and stay obstacle reports
                    // until 2.10 s.
                    if (Time.time - lastObstacleTriggerTime < obstacleTriggerInterval)
                    {
                        return;
                    }

                    int trigger_id = trigger_event.id;
                    APP.EventManager.CallLuaFunc("callback_member_obstacle_collision", id, trigger_id);
                    lastObstacleTriggerTime = Time.time;
                }
                break;
            case "Player":         //角色碰撞
            case "Monster":
                if (other.gameObject.TryGetComponent<TriggerEvent>(out trigger_event))
                {
                    // One window covers all Player and Monster contacts. A report at 5.0 s blocks
                    // the next until 6.0 s, whichever member it is.
                    if (Time.time - lastMemberTriggerTime < memberTriggerInterval)
                    {
                        return;
                    }
                    int trigger_id = trigger_event.id;
                    APP.EventManager.CallLuaFunc("callback_member_member_collision", id, trigger_id);
                    lastMemberTriggerTime = Time.time;
                }
                break;
            // These tags only stop a running hit-back sequence and are not reported.
            case "Nonpenetrating":
            case "Wall":
            case "Penetrating":
                if (HitBackSequence != null && HitBackSequence.IsPlaying())
                {
                    DG.Tweening.TweenExtensions.Kill(HitBackSequence);
                }
                break;

        }
    }

    public void OnTriggerStay(Collider other)
    {
        // Works like OnTriggerEnter, except that obstacle contact here does not kill the hit-back
        // sequence. The throttle timestamps are shared with OnTriggerEnter.
        if (IsLockTriggerFlag)
        {
            return;
        }

        TriggerEvent trigger_event;
        switch (other.tag)
        {
            case "Obstacle":
                if (other.gameObject.TryGetComponent<TriggerEvent>(out trigger_event))
                {
                    if (Time.time - lastObstacleTriggerTime < obstacleTriggerInterval)
                    {
                        return;
                    }

                    int trigger_id = trigger_event.id;
                    APP.EventManager.CallLuaFunc("callback_member_obstacle_collision", id, trigger_id);
                    lastObstacleTriggerTime = Time.time;
                }
                break;
            case "Player":         //角色碰撞
            case "Monster":
                if (other.gameObject.TryGetComponent<TriggerEvent>(out trigger_event))
                {
                    if (Time.time - lastMemberTriggerTime < memberTriggerInterval)
                    {
                        return;
                    }
                    int trigger_id = trigger_event.id;
                    APP.EventManager.CallLuaFunc("callback_member_member_collision", id, trigger_id);
                    lastMemberTriggerTime = Time.time;
                }
                break;
            case "Nonpenetrating":
            case "Wall":
            case "Penetrating":
                if (HitBackSequence != null && HitBackSequence.IsPlaying())
                {
                    DG.Tweening.TweenExtensions.Kill(HitBackSequence);
                }
                break;

        }
    }

    public void SetAttackRange(int range)
    {
        // Stored here and returned by GetAttackRange.
        attackRang = range;
    }

    public int GetAttackRange()
    {
        return attackRang;
    }

    public void DoFlash(float duration = 0.2f, int loop = 1)
    {
        if (renderer != null)
        {
            // A Yoyo loop counts each direction, so loop is doubled: 1 becomes 2, one rise to 1
            // and one fall back to 0. A negative loop, DOTween's -1 for endless, is passed on
            // unchanged.
            if (loop >= 0)
            {
                loop *= 2;
            }
            // renderer.material gives this renderer its own material instance, so the flash stays
            // on this model. DOKill stops any flash still running before _Fresnel is reset to 0.
            renderer.material.DOKill();
            renderer.material.SetFloat("_Fresnel", 0f);
            renderer.material.DOFloat(1f, "_Fresnel", duration).SetLoops(loop, LoopType.Yoyo);
        }
    }
    //移动位置
    public void Tween(string name, string type, float x, float y, float z, float duration)
    {
        // A missing child falls back to the model itself. Position is an absolute world target.
        // Rotation is added to the current angles, so y 30 on an object at 90 tweens to 120. Scale
        // is an absolute local scale. Any other type does nothing.
        GameObject childObj = GetMemberChild(name);
        if (!childObj)
        {
            childObj = member;
        }
        switch (type)
        {
            case "position":
                childObj.transform.DOMove(VectorHelper.ToVector3(x, y, z), duration);
                break;
            case "rotation":
                x = childObj.transform.eulerAngles.x + x;
                y = childObj.transform.eulerAngles.y + y;
                z = childObj.transform.eulerAngles.z + z;
                childObj.transform.DORotate(VectorHelper.ToVector3(x, y, z), duration);
                break;
            case "scale":
                childObj.transform.DOScale(VectorHelper.ToVector3(x, y, z), duration);
                break;
        }
    }

    public void SetGhostTrail(bool open)
    {
        if (renderer == null)
        {
            return;
        }
        // Once found, the component is cached. While it is missing, each call looks again and then
        // does nothing.
        if (ghostTrail == null)
        {
            ghostTrail = renderer.transform.GetComponent<AboutVFXGhostTrail>();
        }

        if (ghostTrail)
        {
            ghostTrail.openGhostTrail = open;
        }
    }
    /// <summary>
    /// 给X实例形象接上G2对象，如果toZeroPos值为true，则在接上后重置G2的位置为X的父节点，如果toZeroPos值为false，则只是把G2的父节点设为X。 
    /// </summary>
    /// <param name="child"></param>
    /// <param name="key"></param>
    /// <param name="toZeroPos"></param>
    public void AddChild(GameObject child, string key, bool toZeroPos)
    {
        // Parent lookup order: "root" means the model itself and is not tracked in childDict.
        // Otherwise a node from CreateNode is tried first, then a model child of that name.
        if (child == null)
        {
            return;
        }
        if (key == "root")
        {
            child.transform.SetParent(member.transform);
        }
        else
        {
            Transform father = null;
            //首先 判断节点字典中是否有这个key值
            if (nodeDict.ContainsKey(key))
            {
                father = nodeDict[key].transform;
            }

            //那么G1对象中是否包含这个名子的子对象。
            if (father == null && GetMemberChild(key) != null)
            {
                father = GetMemberChild(key).transform;
            }
            // When neither exists, father is null, which moves the child to the scene root while
            // still tracking it.
            child.transform.SetParent(father);

            //G2对象是否已经被创建并且被缓存,如果已经被添了，则将G2对象从节点表中删除
            if (childDict.ContainsKey(child.name))
            {
                // childDict is keyed by name, so a second object with the same name replaces the
                // first entry, and RemoveChild then reaches only the later one.
                childDict[child.name] = null;
                childDict.Remove(child.name);
            }
            //否则，设置对应node_id ,将G2对象添加进节点表中。
            childDict.Add(child.name, child);
        }

        // Resetting the local transform after parenting puts the child exactly on its anchor with
        // unit scale.
        if (toZeroPos)
        {
            child.transform.localPosition = Vector3.zero;
            child.transform.localEulerAngles = Vector3.zero;
            child.transform.localScale = Vector3.one;
        }

    }


    /// <summary>
    /// 将X上创建的子对象（G3）删除
    /// </summary>
    public void RemoveChild(GameObject child)
    {
        // Only objects tracked by AddChild under a key other than "root" are found. The object is
        // moved to the scene root and forgotten, not destroyed; an untracked name does nothing.
        GameObject result = null;
        if (childDict.TryGetValue(child.name, out result))
        {
            result.transform.parent = null;
            childDict.Remove(child.name);
        }
    }


    //创建model
    public void CreateModel(string game_model, string node)
    {
        // Each model path is instantiated once and cached, and a later call reactivates the same
        // instance and moves it to the given node with its local transform reset. A missing prefab
        // only logs and leaves the cache untouched.
        if (!(modelDict.ContainsKey(game_model)))
        {
            APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(game_model)));
            GameObject prefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(game_model), StringHelper.StringToSplit(game_model));
            if (prefab == null)
            {
                Debug.LogError("FightMember.CreateModel: game_model:" + game_model + " 为空");
                return;
            }
            GameObject model = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
            modelDict.Add(game_model, model);
        }
        modelDict[game_model].SetActive(true);
        AddChild(modelDict[game_model], node, true);
    }

    //关闭model
    public void SetModelActive(string game_model, bool active, bool release = false)
    {
        // The active flag is applied first. Release then destroys the instance and drops it from
        // the cache, so the next CreateModel loads it again.
        if (modelDict.ContainsKey(game_model))
        {
            modelDict[game_model].SetActive(active);
            if (release)
            {
                GameObject.Destroy(modelDict[game_model]);
                modelDict.Remove(game_model);
            }
        }
        else
        {
            Debug.Log("Erro:字典不存在" + game_model);
        }
    }

    public void SetActive(bool active = true)
    {
        if (!active)
        {
            SetHitBackFlag(false);
        }
        if (member)
        {
            member.SetActive(active);
        }
        if (aimLine)
        {
            aimLine.SetActive(active);
        }
    }

    public bool IsActive()
    {
        if (member)
        {
            return member.activeSelf;
        }
        return true;
    }

    //创造node
    public void CreateNode(string game_node, string parent_node)
    {
        // Nodes are empty objects registered by name, so AddChild can use them as parents.
        // parent_node is resolved the same way, so nodes can nest. An existing node is only
        // reactivated, not moved.
        if (!nodeDict.ContainsKey(game_node))
        {
            GameObject gameObject = new GameObject(game_node);
            gameObject.name = game_node;
            nodeDict.Add(game_node, gameObject);
            AddChild(gameObject, parent_node, true);
        }
        nodeDict[game_node].SetActive(true);
    }
    //关闭node
    public void SetNodeActive(string game_node, bool active, bool release = false)
    {
        // Looks the name up through GetMemberChild rather than nodeDict; an unknown name is only
        // logged.
        if (GetMemberChild(game_node) != null)
        {
            GetMemberChild(game_node).SetActive(active);
            return;
        }
        Debug.Log("Erro:字典不存在" + game_node);
    }

    public void SetNpcFlag(bool isnpc)
    {
        // Also decides whether GetRotation and GetForward read the model or its "Character" child.
        isNpc = isnpc;
        if (isNpc)
        {
            // colliderObj is the model's "Collider" child; the tag sets whether others report this
            // body as Player or Monster.
            colliderObj.tag = "Monster";
        }
        else
        {
            colliderObj.tag = "Player";
        }
    }

    public void SetTriggerStayInterval(float interval)
    {
        if (triggerEvent)
        {
            // Forwarded to the body TriggerEvent. Does nothing without a "Collider" child.
            triggerEvent.TriggerStayInterval = interval;
        }
    }

    public Vector3 GetRelativePosition(float horizontal_offect, float vertical_offect)
    {
        Vector3 result = Vector3.zero;
        if (member)
        {
            // Offsets are along the model's own axes: (1, 2) gives a point one unit to its right
            // and two ahead.
            result = member.transform.position + member.transform.right * horizontal_offect + member.transform.forward * vertical_offect;
        }
        return result;
    }

    public void MoveLookAtPosition(float x, float y, float z, float speed)
    {
        // One SimpleMove step per call at speed units per second, so the caller has to call it
        // every frame. SimpleMove ignores the y part of the direction.
        if (cc != null)
        {
            lookPos = new Vector3(x, y, z);
            lookDir = (lookPos - GetPosition()).normalized;
            cc.SimpleMove(lookDir * speed);
        }
    }

    private void InitWeapon()
    {
        weaponTriggerEventList.Clear();
        // The names checked are "Weapon" and "Weapon1" to "Weapon9". Each child found is put on
        // the Body layer, tagged "MonsterWeapon", and given a trigger BoxCollider and a
        // TriggerEvent with this member's id.
        for (int i = 0; i <= 9; i++)
        {
            string suffix = i > 0 ? i.ToString() : string.Empty;
            weapon = GetMemberChild("Weapon" + suffix);

            if (weapon)
            {
                weapon.layer = LayerMask.NameToLayer("Body");
                weapon.tag = "MonsterWeapon";
                if (!weapon.TryGetComponent<BoxCollider>(out weaponBoxCollider))
                {
                    weaponBoxCollider = weapon.AddComponent<BoxCollider>();
                }
                weaponBoxCollider.isTrigger = true;
                TriggerEvent weaponTriggerEvent = weapon.AddComponent<TriggerEvent>();
                weaponTriggerEvent.id = id;
                weaponTriggerEvent.onEnterAction = OnWeaponTriggerEnter;
                weaponTriggerEvent.onStayAction = OnWeaponTriggerStay;
                weaponTriggerEventList.Add(weaponTriggerEvent);
            }
        }

    }

    //武器触发器的碰撞事件
    private void OnWeaponTriggerEnter(Collider other)
    {
        // Locked by default. Hits on this member's own body (same id) are skipped. Enter events
        // report without a time check and start the window that stay events use.
        if (IsLockWeaponTriggerFlag)
        {
            return;
        }
        string targeTag = other.tag;
        if (targeTag == "Player" || targeTag == "Monster")
        {
            int target_id = 0;
            TriggerEvent target_trigger_event;
            if (other.gameObject.TryGetComponent<TriggerEvent>(out target_trigger_event))
            {
                target_id = target_trigger_event.id;
                if (id != target_id)
                {
                    APP.EventManager.CallLuaFunc("callback_weapon_member_collision", id, target_id);
                    weaponTriggerLastTime = Time.time;
                }
            }
        }
    }

    public void OnWeaponTriggerStay(Collider other)
    {
        if (IsLockWeaponTriggerFlag)
        {
            return;
        }
        string targeTag = other.tag;
        if (targeTag == "Player" || targeTag == "Monster")
        {
            int target_id = 0;
            TriggerEvent target_weaponTriggerEvent;
            if (other.gameObject.TryGetComponent<TriggerEvent>(out target_weaponTriggerEvent))
            {
                target_id = target_weaponTriggerEvent.id;
                if (id != target_id)
                {
                    // For example, an enter report at 1.0 s makes stays before 1.5 s return early.
                    // The next stay after that reports and restarts the window.
                    if (Time.time - weaponTriggerLastTime < weaponTriggerInterval)
                    {
                        return;
                    }
                    APP.EventManager.CallLuaFunc("callback_weapon_member_collision", id, target_id);
                    weaponTriggerLastTime = Time.time;
                }
            }
        }
    }

    public void SetWeaponTriggerStayInterval(float interval)
    {
        // Applies to every weapon trigger found by InitWeapon.
        foreach (TriggerEvent weaponTriggerEvent in weaponTriggerEventList)
        {
            weaponTriggerEvent.TriggerStayInterval = interval;
        }
    }

    public void SetLockWeaponTrigger(int islock)
    {
        // Here 1 unlocks the weapons and shows their objects, and any other value locks and hides
        // them, the reverse of SetLockTrigger. Hiding the weapon objects also turns off their
        // colliders.
        bool isLocked = true;
        if (islock == 1)
        {
            isLocked = false; //默认状态是锁定的；
        }
        IsLockWeaponTriggerFlag = isLocked;
        for (int i = 0; i < weaponTriggerEventList.Count; i++)
        {
            weaponTriggerEventList[i].gameObject.SetActive(!isLocked);
        }
    }

    public void SetLockTrigger(int islock)
    {
        // Here 1 locks the body triggers and any other value unlocks them.
        bool isLocked = false;
        if (islock == 1)
        {
            isLocked = true;
        }
        IsLockTriggerFlag = isLocked;
    }





    public GameObject CreatLight(string model)
    {
        // Each call instantiates a new light and parents it under the "Light" node or child with a
        // reset transform. lightObj keeps only the latest one.
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(model)));
        GameObject prefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(model), StringHelper.StringToSplit(model));
        if (prefab == null)
        {
            Debug.LogError("FightMember.Initialize: game_model:" + model + " 为空");
            return null;
        }
        lightObj = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
        AddChild(lightObj, "Light", true);
        return lightObj;
    }


    //靠近目标后停止
    public void StopMoveToMember()
    {
        // Only clears the target; nothing else is reset.
        moveTowardTarget = null;
    }

    //一直朝着目标赶去
    private void moveToTarget()
    {
        // Moves the model, not the root, by a fixed step per frame that never overshoots the
        // target.
        member.transform.position = Vector3.MoveTowards(member.transform.position, moveTowardTarget.transform.position, speed / 100f);
    }

    public Vector3[] GetColliderRect()
    {
        // The "Collider" child comes from the model's ReferenceCollector here, not from
        // GetMemberChild.
        Transform colliderTrans = member.GetComponent<ReferenceCollector>().Get<GameObject>("Collider").transform;
        Vector3[] result = new Vector3[4];
        if (!colliderTrans)
        {
            return result;
        }

        BoxCollider memberBoxCollider = colliderTrans.GetComponent<BoxCollider>();

        //这里需要加上boxcollider的偏移值，因为这里求出的中心是边的中心，而不是真正boxcollider的中心。
        Vector3 centerPos = colliderTrans.position + memberBoxCollider.center;


        // The four bottom corners of the box: front-right, front-left, back-right, back-left. Half
        // sizes use the collider's local size without the transform's scale. A size (2, 2, 4) box
        // centred at the origin with no rotation gives result0 = (1, -1, 2).
        Vector3 result0 = centerPos + colliderTrans.forward * (memberBoxCollider.size.z / 2f) + colliderTrans.right * (memberBoxCollider.size.x / 2f) - colliderTrans.up * (memberBoxCollider.size.y / 2f);
        Vector3 result1 = centerPos + colliderTrans.forward * (memberBoxCollider.size.z / 2f) - colliderTrans.right * (memberBoxCollider.size.x / 2f) - colliderTrans.up * (memberBoxCollider.size.y / 2f);
        Vector3 result2 = centerPos - colliderTrans.forward * (memberBoxCollider.size.z / 2f) + colliderTrans.right * (memberBoxCollider.size.x / 2f) - colliderTrans.up * (memberBoxCollider.size.y / 2f);
        Vector3 result3 = centerPos - colliderTrans.forward * (memberBoxCollider.size.z / 2f) - colliderTrans.right * (memberBoxCollider.size.x / 2f) - colliderTrans.up * (memberBoxCollider.size.y / 2f);
        result[0] = result0;
        result[1] = result1;
        result[2] = result2;
        result[3] = result3;

        return result;
    }
    public void HitBack(float bulletpos_x, float bulletpos_y, float bulletpos_z, float distance = 1f)
    {
        // A hit while the previous push is still playing is ignored.
        if (HitBackSequence != null && HitBackSequence.IsPlaying())
        {
            return;
        }
        HitBackSequence = DOTween.Sequence();

        // The bullet is moved to the model's height so the push stays horizontal. The backward
        // fallback applies only when that vector is exactly zero, which needs the model's y to be
        // zero too. For example, model at (2, 1, 0) and bullet at (0, 5, 0) give direction (1, 0,
        // 0), and the model tweens to (3, 1, 0) in 0.2 s.
        Vector3 bulletPos = VectorHelper.ToVector3(bulletpos_x, member.transform.position.y, bulletpos_z);
        Vector3 memberHitBackDir = member.transform.forward * -1f;
        if (bulletPos != Vector3.zero)
        {
            memberHitBackDir = member.transform.position - bulletPos;
            memberHitBackDir.Normalize();
        }


        Vector3 finalHitBackDir = memberHitBackDir * distance;
        // Not paused, so under DOTween's default autoplay this push starts by itself, unlike
        // sequences built with the Add methods.
        HitBackSequence.Append(member.transform.DOMove(member.transform.position + finalHitBackDir, 0.2f));
    }

    public void InitSequence(bool canMove = true)
    {
        // Kills whatever sequence was running, hit-back or built, before starting an empty one for
        // the Add methods. CanGotoPosition stays false until the completion callback set by
        // PlaySequence.
        DG.Tweening.TweenExtensions.Kill(HitBackSequence);
        HitBackSequence = DOTween.Sequence();
        AiCanMove = canMove;
        CanGotoPosition = false;
    }

    public void AddShake(float x, float z, float duration, int vir = 20)
    {
        if (HitBackSequence != null)
        {
            // Each Add call appends a step that runs after the earlier ones, and Pause holds the
            // sequence until PlaySequence.
            HitBackSequence.Append(member.transform.DOShakePosition(duration, VectorHelper.ToVector3(x, 0f, z), vir));
            HitBackSequence.Pause();
        }
    }

    public void AddMove(float dir_x, float dir_z, float duration, float distance = 1f)
    {
        if (HitBackSequence != null)
        {
            Vector3 memberHitBackDir = VectorHelper.ToVector3(dir_x, 0f, dir_z);
            memberHitBackDir.Normalize();
            Vector3 finalHitBackDir = memberHitBackDir * distance;
            // The end point is fixed from the model's position when AddMove is called, not when
            // the step runs. Two AddMove calls of 1 unit in the same direction both aim at the
            // same spot, so the model ends 1 unit away, not 2.
            HitBackSequence.Append(member.transform.DOMove(member.transform.position + finalHitBackDir, duration));
            HitBackSequence.Pause();
        }
    }

    public void AddScale(float scale, float duration)
    {
        if (HitBackSequence != null)
        {
            // Scale is absolute: 1.5 sets the model's local scale to 1.5 on every axis.
            HitBackSequence.Append(member.transform.DOScale(Vector3.one * scale, duration));
            HitBackSequence.Pause();
        }
    }

    public void PlaySequence()
    {
        if (HitBackSequence != null)
        {
            // OnComplete goes on whatever sequence is current, and on completion it restores
            // CanGotoPosition from AiCanMove.
            HitBackSequence.Play();
            HitBackSequence.OnComplete(onFinishSequence);
        }
    }

    void onFinishSequence()
    {
        CanGotoPosition = AiCanMove;
    }

    public void UpdateAroundChild(string AroundName = "Around")
    {
        GameObject obj = GetMemberChild(AroundName);
        if (obj && obj.transform.childCount > 0)
        {
            // 180 / childCount spreads children over half a turn; 4 children give 45 degrees.
            float angle = 180f / obj.transform.childCount;
            // Angles run from 0 in steps of 180 / count, so the last child stops one step short of
            // 180: with 4 children, 0, 45, 90 and 135.
            for (int i = 0; i < obj.transform.childCount; i++)
            {
                obj.transform.GetChild(i).localEulerAngles = new Vector3(0, i * angle, 0);
            }
        }
    }

    public Vector3 GetChildPosition(string childName)
    {
        GameObject child = GetMemberChild(childName);
        // A missing child returns zero, which looks the same as a child at the origin.
        if (child)
        {
            return child.transform.position;
        }
        return Vector3.zero;
    }

    public void DoJump(float endx, float endy, float endz, float duration = 1f, float jumpPower = 1f)
    {
        //目的地
        if (member)
        {
            // The end point is an offset from the current position, not a world point. It is one
            // jump at constant speed, with jumpPower setting its height.
            Vector3 end = member.transform.position + new Vector3(endx, endy, endz);
            member.transform.DOJump(end, jumpPower, 1, duration).SetEase(Ease.Linear);
        }
    }
    public void SetAimPosition(float x, float y, float z)
    {
        // Read only by CreateAimLine when its type is "target".
        aimPosition = VectorHelper.ToVector3(x, y, z);
    }
    public void CreateAimLine(string aim_model = "Public_VFX/aimline", string startNode = "Bullet", float distance = 100f, float width = 0.1f, string type = "line")
    {
        GameObject aimObj = null;
        // The prefab is loaded and instantiated on the first call only. On later calls aimObj
        // stays null, so AddChild below returns at once and the line object keeps its first
        // parent.
        if (lineRenderer == null)
        {
            APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(aim_model)));
            aimObj = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(aim_model), StringHelper.StringToSplit(aim_model));
            if (aimObj != null)
            {
                aimObj = GameObject.Instantiate(aimObj);
                lineRenderer = aimObj.GetComponent<LineRenderer>();
            }
        }
        if (lineRenderer == null)
        {
            return;
        }
        // The start is the startNode child's world position, or the model's position when that
        // child is missing.
        Vector3 startPos = GetPosition();
        if (GetMemberChild(startNode) != null)
        {
            startPos = GetMemberChild(startNode).transform.position;
        }
        AddChild(aimObj, startNode, true);
        if (type != "target")
        {
            // The ray has no length limit and follows the node's forward, or the facing from
            // GetForward when there is no node. With no hit, or a hit tagged "Penetrating", the
            // line is left as it was and is not enabled here.
            ray = new Ray(startPos, GetMemberChild(startNode) != null ? GetMemberChild(startNode).transform.forward : GetForward());
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.tag == "Penetrating")
                {
                    return;
                }
                Vector3 endPos = hit.point;
                lineRenderer.SetPosition(0, startPos);
                // Three points, with the middle one at the average: start (0, 1, 0) and end (0, 1,
                // 10) put it at (0, 1, 5).
                lineRenderer.SetPosition(1, (startPos + endPos) / 2f);
                lineRenderer.SetPosition(2, endPos);
                lineRenderer.startWidth = width;
                lineRenderer.endWidth = width;
                lineRenderer.enabled = true;
            }
        }
        else
        {
            // "target" mode draws straight to aimPosition without a raycast.
            lineRenderer.SetPosition(0, startPos);
            lineRenderer.SetPosition(1, (startPos + aimPosition) / 2f);
            lineRenderer.SetPosition(2, aimPosition);
            lineRenderer.startWidth = width;
            lineRenderer.endWidth = width;
            lineRenderer.enabled = true;
        }
    }

    public void ClearAimLine()
    {
        if (lineRenderer)
        {
            // Only hides the line; the next CreateAimLine reuses the same object.
            lineRenderer.enabled = false;
        }
    }

    public void SetHitBackFlag(bool flag)
    {
        // Turning it on starts the per-frame push in Update, using the last SetHitBackData values.
        hitBackFlag = flag;
    }

    public void SetHitBackData(float dir_x, float dir_z, float speed)
    {
        // The direction is flattened and normalized: (3, 4) gives (0.6, 0, 0.8). speed is in units
        // per second for SimpleMove.
        hitBackDir = VectorHelper.ToVector3(dir_x, 0f, dir_z);
        hitBackDir.Normalize();
        hitBackSpeed = speed;
    }

    public void DoRotate(float x, float y, float z, float time)
    {
        // Relative to the current angles; RotateMode.Fast takes the shortest way.
        Vector3 endAngles = member.transform.eulerAngles + VectorHelper.ToVector3(x, y, z);
        member.transform.DORotate(endAngles, time, RotateMode.Fast);
    }

    public void SetShadowActive(bool isOn)
    {
        // Only the "Body" child's SkinnedMeshRenderer is switched.
        GameObject memberChild = GetMemberChild("Body");
        if (memberChild)
        {
            SkinnedMeshRenderer ren = memberChild.GetComponent<SkinnedMeshRenderer>();
            if (ren)
            {
                if (isOn)
                {
                    ren.shadowCastingMode = ShadowCastingMode.On;
                }
                else
                {
                    ren.shadowCastingMode = ShadowCastingMode.Off;
                }
            }
        }

    }
    ///靠近目标后停止
    public void TranslateToTarget(GameObject target, float speed)
    {
        // Unlike moveToTarget, this takes one step per call, scaled by deltaTime. So speed is in
        // units per second and the caller drives it each frame.
        if (member != null && target != null)
        {
            member.transform.position = Vector3.MoveTowards(member.transform.position, target.transform.position, speed * Time.deltaTime);
        }

    }






}
