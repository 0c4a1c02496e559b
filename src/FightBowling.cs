/*
 * Drives one bowling ball in a Unity scene: it loads a prefab from an asset bundle, hooks its
 * Update into GameLoop, and lets callers throw the ball, push it, tween it sideways and read back
 * its state. Physics contacts arrive through CollisionEvent components whose handlers report
 * bottle hits and ground contact to Lua and record whether the ball settled into a groove. Update
 * caps velocity, keeps pushing a grounded ball forward and counts crawling frames, and GetDieType
 * turns that count and the groove result into a code. Initialize must run first; Dispose unhooks
 * and destroys everything.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;
using DG.Tweening;


public class FightBowling : IDisposable
{
    /// <summary>
    /// Gravity in units per second squared, used to plan the parabolic path in Move.
    /// </summary>
    private readonly float g = 9.8f;
    private float time = 0;
    private float verticalSpeed = 0;
    private Vector3 moveDirection = Vector3.zero;
    private Vector3 targetPos = Vector3.zero;
    private float angleSpeed = 0;
    private float angle = 0;
    /// <summary>
    /// Target forward speed: Update keeps pushing a grounded ball while its z velocity is at or
    /// below this, and Move uses it as the horizontal speed of the arc.
    /// </summary>
    private int speed = 50;
    /// <summary>
    /// Caps that Update applies every tick to the z and y velocity of the ball and of any following
    /// phantoms; SetMaxSpeed replaces them.
    /// </summary>
    private int speedMaxZ = 60;
    private int speedMaxY = 30;
    private int transverseSpeed = 0;

    private bool isMove = false;
    private string pathwayIndex = null;
    private GameObject bullet;
    private int id;
    private TriggerEvent triggerEvent;
    private bool canTrigger = false;
    private bool isPlayEffect = false;
    /// <summary>
    /// Children of the ball by name, filled by InitChild and looked up by GetChild.
    /// </summary>
    private Dictionary<string, GameObject> childList = new Dictionary<string, GameObject>();
    /// <summary>
    /// Children whose names contain Bowling; SetColor tints each of them.
    /// </summary>
    private List<GameObject> bulletList = new List<GameObject>();
    private Queue<FightEffect> effectQueue = new Queue<FightEffect>();

    private Vector3 lookTarget;
    private int MemberId = 0;
    private float memberTriggerInterval = 0.02f;
    private float interval;
    private float lastMemberTriggerTime = 0;

    private float wallTriggerInterval = 1;
    private float lastWallTriggerTime = 0;
    private float obstacleTriggerInterval = 1;
    private float lastObstacleTriggerTime = 0;

    /// <summary>
    /// Root rigidbody of the instantiated prefab; it stays null if the root has none, and then
    /// Update skips all physics work.
    /// </summary>
    private Rigidbody rigidbody;

    /// <summary>
    /// Set on entering Ground or while touching a groove, and cleared only on leaving Ground;
    /// Update adds forward force only while it is true.
    /// </summary>
    private bool isOnTheGround = false;
    private BoxCollider collider;

    private bool isRotate = false;
    private Vector3 rotate = Vector3.zero;
    private Vector3 moveOffset = Vector3.zero;
    private GameObject moveTarget;

    private Material bulletMat;
    //材质渲染
    private MeshRenderer bulletRender;

    /// <summary>
    /// Separate root object for effects; Update copies the ball's position onto it every tick, so
    /// attached effects follow the ball without taking its rotation.
    /// </summary>
    private GameObject effects;
    //转向标志
    private int direction = 1;
    /// <summary>
    /// Result read by GetDieType: -1 means nothing yet, 0 is set when the ball settles into a
    /// groove before touching a bottle, and 1 when the ball has crawled for more than 120 frames.
    /// </summary>
    private int dieType = -1;
    /// <summary>
    /// Ticks in which the ball moved at a nonzero speed below 1; ClearSpeed resets it.
    /// </summary>
    private int dieCount = 0;
    /// <summary>
    /// 0 until the ball first stays in contact with a bottle, then 1; Drop resets it for each
    /// throw.
    /// </summary>
    private int collisionCount = 0;
    //幻影保龄球
    private GameObject phantomLetf=null;
    private GameObject phantomRight = null;
    /// <summary>
    /// While true, forces, velocity caps and forward pushes on the ball are repeated on both
    /// phantoms.
    /// </summary>
    private bool phantomFollow =false;

    public void ResetBowling(int memberId, string handingNode, int speed, float rotation_x = 0f, float rotation_y = 0f, float rotation_z = 0f, float offset_x = 0f, float offset_y = 0f, float offset_z = 0f)
    {
    }

    public void SetScale(float scale)
    {
        if (bullet != null)
        {
            bullet.transform.localScale = Vector3.one * scale;
        }
    }

    /// <summary>
    /// Loads the bundle, instantiates the prefab at pos and renames the clone; for example,
    /// Ball(Clone) becomes Ball(7) for id 7. If the prefab is missing, the method logs and returns
    /// before anything is created or hooked, so bullet stays null.
    /// </summary>
    public void Initialize(int _id, string gameModel, Vector3 pos)
    {
        id = _id;
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(gameModel)));
        GameObject bullet_prefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(gameModel), StringHelper.StringToSplit(gameModel));
        if (bullet_prefab == null)
        {
            Debug.LogError("FightBowling.Initialize: game_model:" + gameModel + " 为空");
            return;
        }
        bullet = GameObject.Instantiate(bullet_prefab, pos, Quaternion.identity);
        bullet.name = bullet.name.Replace("(Clone)", string.Format("({0})", id));
        
        SetPosition(GetPosition());

        // TryGetComponent leaves rigidbody null when the root has no Rigidbody.
        bullet.TryGetComponent(out rigidbody);
        InitChild();
        effects = new GameObject();
        effects.name = bullet.name + "_effect_list";

        canTrigger = true;

        // From here Update runs on every game-loop tick until Dispose removes it.
        GameLoop.onUpdate += Update;

        SetBowlingSpeed(speed);
        
    }

    /// <summary>
    /// Creates two inactive copies of the model at the origin for SetPhantomBowlingFollow to place;
    /// if the prefab is missing, neither copy is made, and the follow paths in
    /// SetPhantomBowlingFollow, AddForce and Update do nothing.
    /// </summary>
    public void CreatePhantomBowling(string gameModel)
    {
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(gameModel)));
        GameObject bullet_prefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(gameModel), StringHelper.StringToSplit(gameModel));
        if (bullet_prefab == null)
        {
            Debug.LogError("FightBowling.Initialize: game_model:" + gameModel + " 为空");
            return;
        }
        phantomLetf= GameObject.Instantiate(bullet_prefab,Vector3.zero, Quaternion.identity);
        phantomRight = GameObject.Instantiate(bullet_prefab, Vector3.zero, Quaternion.identity);
        //初试状态为false
        phantomLetf.SetActive(false);
        phantomRight.SetActive(false);
    }
    /// <summary>
    /// Shows or hides both phantoms. With follow on, they are placed 3 units either side of the
    /// ball on x at its height and depth, so a ball at (1, 0.5, 10) puts them at (-2, 0.5, 10) and
    /// (4, 0.5, 10), and the first rigidbody on or under each one takes the ball's current
    /// velocity. With follow off, they are parked at the origin.
    /// </summary>
    public void SetPhantomBowlingFollow(bool follow)
    {
        if (phantomLetf && phantomRight)
        {
            phantomLetf.SetActive(follow);
            phantomRight.SetActive(follow);
            phantomFollow = follow;
            if (follow)
            {
                Vector3 ballPos = bullet.transform.position;
                phantomLetf.transform.position = VectorHelper.ToVector3(ballPos.x-3.0f, ballPos.y, ballPos.z);
                phantomRight.transform.position = VectorHelper.ToVector3(ballPos.x+3.0f,ballPos.y,ballPos.z);

                if (rigidbody)
                {
                    Rigidbody leftBody = phantomLetf.GetComponentInChildren<Rigidbody>();
                    if (leftBody)
                    {
                        leftBody.velocity = rigidbody.velocity;
                    }
                    Rigidbody rightBody = phantomRight.GetComponentInChildren<Rigidbody>();
                    if (rightBody)
                    {
                        rightBody.velocity= rigidbody.velocity;
                    }
                }
            }
            else
            {
                phantomLetf.transform.position = Vector3.zero;
                phantomRight.transform.position = Vector3.zero;
            }
        }
    }


    /// <summary>
    /// The rigidbody's object gets one CollisionEvent, reused by later drops, so each collision is
    /// reported once.
    /// </summary>
    public void Drop(float x, float y, float z)
    {
        // A new throw starts with no bottle contact, which the groove check in OnCollisionStay
        // needs before it can record dieType 0.
        collisionCount = 0;
        CollisionEvent collision = rigidbody.gameObject.GetComponent<CollisionEvent>();
        if (collision == null)
        {
            collision = rigidbody.gameObject.AddComponent<CollisionEvent>();
        }
        collision.id = this.id;
        // The handlers are rebound every time, so they point at this instance even when the
        // component was added earlier.
        collision.onEnterAction = OnCollisionEnter;
        collision.onStayAction = OnCollisionStay;
        collision.onExitAction = OnCollisionExit;
        rigidbody.useGravity = true;
        // Impulse applies the vector as an instant change in momentum, so the resulting speed
        // depends on the rigidbody's mass.
        rigidbody.AddForce(VectorHelper.ToVector3(x, y, z), ForceMode.Impulse);
        
    }

    /// <summary>
    /// model is cast straight to ForceMode, so it must be one of that enum's values: Force 0,
    /// Impulse 1, VelocityChange 2 or Acceleration 5.
    /// </summary>
    public void AddForce(float x, float y, float z, int model)
    {
        rigidbody.AddForce(VectorHelper.ToVector3(x, y, z), (ForceMode)model);
        if (phantomFollow && phantomLetf && phantomRight)
        {
            Rigidbody leftBody = phantomLetf.GetComponentInChildren<Rigidbody>();
            if (leftBody)
            {
                leftBody.AddForce(VectorHelper.ToVector3(x, y, z), (ForceMode)model);
            }
            Rigidbody rightBody = phantomRight.GetComponentInChildren<Rigidbody>();
            if (rightBody)
            {
                rightBody.AddForce(VectorHelper.ToVector3(x, y, z), (ForceMode)model);
            }
        }
    }

    /// <summary>
    /// Gives the unsigned angle in degrees, 0 to 180, between the ball's horizontal velocity and
    /// world +Z; y is dropped first, so a velocity of (1, 5, 1) gives 45.
    /// </summary>
    public float GetAngleWithWorldForward()
    {
        return Vector3.Angle(VectorHelper.ToVector3(rigidbody.velocity.x, 0, rigidbody.velocity.z), Vector3.forward);
    }

    public Vector3 GetRigidbodyVelocity()
    {
        return rigidbody.velocity;
    }

    public GameObject GetEffectObj()
    {
        return effects;
    }

    public void SetActive(bool active = true)
    {
        if (bullet)
        {
            bullet.SetActive(active);
        }
    }

    /// <summary>
    /// Walks only the direct children of the ball. Each child whose name contains Bowling is
    /// tagged, listed, given a trigger BoxCollider wired to this ball's collision handlers, and
    /// given a Rigidbody without gravity. Dictionary.Add throws if two such children share a name.
    /// </summary>
    void InitChild()
    {
        foreach (Transform child in bullet.transform)
        {
            String childName = child.name;
            if (childName.Contains("Bowling"))
            {
                bulletList.Add(child.gameObject);
                childList.Add(childName, child.gameObject);
                child.tag = "Bowling";

                BoxCollider collider = child.GetComponent<BoxCollider>();
                if (collider == null)
                {
                    collider = child.gameObject.AddComponent<BoxCollider>();
                }
                if (collider)
                {
                    collider.isTrigger = true;
                    // A new CollisionEvent is added on every pass, and Initialize makes that pass
                    // once per ball.
                    CollisionEvent collision = child.gameObject.AddComponent<CollisionEvent>();
                    collision.id = this.id;
                    collision.onEnterAction = OnCollisionEnter;
                    collision.onStayAction = OnCollisionStay;
                    collision.onExitAction = OnCollisionExit;
                }
                Rigidbody rigidbody = child.GetComponent<Rigidbody>();
                if (rigidbody == null)
                {
                    rigidbody = child.gameObject.AddComponent<Rigidbody>();
                }
                if (rigidbody != null)
                {
                    rigidbody.useGravity = false;
                    rigidbody.freezeRotation = false;
                }
            }
            // A child whose name contains both "Bowling" and "Effect" is already listed under
            // the same key and keeps its entry.
            if (childName.Contains("Effect"))
            {
                childList[childName] = child.gameObject;
            }
        }
    }


    /// <summary>
    /// Only Ground and BallBottle contacts matter here. Ground marks the ball as grounded, and a
    /// bottle carrying a CollisionEvent is reported to Lua with this ball's id and the bottle's id.
    /// Other tags, and bottles without that component, are ignored.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        switch (collision.collider.tag)
        {
            case "Ground":
                isOnTheGround = true;
                return;
            case "BallBottle":
                break;
            default:return;
        }
        CollisionEvent collisionEvent = null;
        if (collision.gameObject.TryGetComponent(out collisionEvent))
        {
            APP.EventManager.CallLuaFunc("callback_bowling_ballbottle_collision", this.id, collisionEvent.id);
        }
    }

    void OnCollisionStay(Collision collision)
    {
        switch (collision.collider.tag)
        {
            case "BallBottle":
                // Stays 1 for the rest of the throw; only Drop sets it back to 0.
                if (collisionCount == 0)
                {
                    collisionCount = 1;
                }
                break;
            case "LeftGrooveBall":
            case "RightGrooveBall":
            case "Ground":
                // Ground contact is reported to Lua on every stay callback, passing the tag as the
                // last argument, so Lua can hear about it many times per contact.
                if(collision.collider.tag == "Ground")
                {
                    APP.EventManager.CallLuaFunc("callback_bowling_ground_or_wall_collision",this.id,collision.collider.tag);
                }
                else
                {
                    // Groove tags count as grounded. If the ball's x is within 0.2 of the groove's
                    // x, the ball is snapped onto that x: a ball at 1.15 against a groove at 1.0
                    // moves to 1.0. Only when no bottle has been touched is this recorded as
                    // dieType 0.
                    isOnTheGround = true;
                    if (Vector3.Distance(VectorHelper.ToVector3(bullet.transform.position.x, 0, 0), VectorHelper.ToVector3(collision.collider.transform.position.x, 0, 0)) <= 0.2f)
                    {
                        bullet.transform.position = VectorHelper.ToVector3(collision.collider.transform.position.x, bullet.transform.position.y, bullet.transform.position.z);
                        if (collisionCount == 0)
                        {
                            dieType = 0;
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Only leaving Ground clears the grounded flag; leaving a groove does not.
    /// </summary>
    void OnCollisionExit(Collision collision)
    {
        switch (collision.collider.tag)
        {
            case "Ground":
                isOnTheGround = false;
                break;
            default:break;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
    }

    public void OnTriggerStay(Collider other)
    {
    }

    public void AddHangEffect(string[] effectList)
    {
    }

    /// <summary>
    /// Stores the path name and target. For the parabolic path with a nonzero target, the rise is
    /// planned to end halfway. With distance 100 and speed 50, t = 1 s and verticalSpeed = 9.8, the
    /// nose tilts up by atan(9.8 / 50), about 11.1 degrees, and angleSpeed of 11.1 degrees per
    /// second levels it at t. Any other path name only stores the values.
    /// </summary>
    public void Move(string pathway_index, float x, float y, float z)
    {
        pathwayIndex = pathway_index;
        targetPos = VectorHelper.ToVector3(x, y, z);
        isMove = true;

        if (targetPos != Vector3.zero && pathwayIndex == "parabolic")
        {
            time = 0;
            float distance = Vector3.Distance(bullet.transform.position, targetPos);
            float t = distance / speed / 2;
            verticalSpeed = g * t;

            // LookAt sets the heading first; then only the x euler is replaced with the upward
            // tilt, which keeps the yaw LookAt chose.
            bullet.transform.LookAt(targetPos);
            angle = (float)(180 / System.Math.PI * System.Math.Atan(verticalSpeed / speed));
            bullet.transform.eulerAngles = VectorHelper.ToVector3(-angle, bullet.transform.eulerAngles.y, bullet.transform.eulerAngles.z);
            angleSpeed = angle / t;
            moveDirection = targetPos - bullet.transform.position;
        }
    }

    public void TransverseMove(int transverseSpeed)
    {
        this.transverseSpeed = transverseSpeed;
    }

    public void SetBowlingSpeed(int speed)
    {
        this.speed = speed;
    }

    public GameObject GetBowling()
    {
        return bullet;
    }

    /// <summary>
    /// Stops the ball and restarts the crawl count, so GetDieType cannot report 1 from an earlier
    /// roll; nothing happens without a rigidbody.
    /// </summary>
    public void ClearSpeed()
    {
        if (rigidbody)
        {
            dieCount = 0;
            rigidbody.angularVelocity = Vector3.zero;
            rigidbody.velocity = Vector3.zero;
        }
    }

    public Vector3 GetPosition()
    {
        if (bullet)
        {
            return bullet.transform.position;
        }
        // Returns the origin when no ball exists.
        return Vector3.zero;
    }

    public void SetPosition(Vector3 postion)
    {
        if (bullet)
        {
            bullet.transform.position = postion;
        }
    }

    public void SetPosition(float x, float y, float z)
    {
        if (bullet)
        {
            bullet.transform.position = VectorHelper.ToVector3(x, y, z);
        }
    }
    public Vector3 GetEuler()
    {
        return bullet.transform.eulerAngles;
    }

    public void SetEuler(float x, float y, float z)
    {
        if (bullet)
        {
            bullet.transform.eulerAngles = new Vector3(x, y, z);
        }
    }

    public void ReSetDieType()
    {
        dieType = -1;
    }

    /// <summary>
    /// Turns the crawl count into a result: past 120 frames the result becomes 1, replacing any 0;
    /// otherwise the stored value comes back. Starting over needs both ReSetDieType and ClearSpeed,
    /// or the count sets 1 again.
    /// </summary>
    public int GetDieType()
    {
        if (dieCount > 120)
        {
            dieType = 1;
        }
        return dieType;
    }

    public int GetCollisionCount()
    {
        return collisionCount;
    }

    /// <summary>
    /// Caps apply only in the positive direction: Update clamps z and y once they reach these
    /// values, and negative components are left alone.
    /// </summary>
    public void SetMaxSpeed(int z,int y)
    {
        speedMaxZ = z;
        speedMaxY = y;

    }

    /// <summary>
    /// Slides the ball sideways to pos.x over 0.5 s with a DOTween move on the rigidbody, leaving y
    /// and z velocity alone. x velocity is zeroed first, and again when the tween completes or is
    /// killed. The tween is cut short once x is within 0.2 of the target, so a target of 2 can stop
    /// anywhere from 1.8 to 2.2.
    /// </summary>
    public void TweenToPosition(Vector3 pos)
    {

        rigidbody.velocity = VectorHelper.ToVector3(0, rigidbody.velocity.y, rigidbody.velocity.z);
        rigidbody.DOMoveX(pos.x, 0.5f).OnUpdate(() =>
            {
                if (bullet.transform.position.x <= pos.x + 0.2f && bullet.transform.position.x >= pos.x - 0.2f)
                {
                    rigidbody.DOKill();
                }

            }).OnComplete(() =>
            {
                if (rigidbody)
                {
                    rigidbody.velocity = VectorHelper.ToVector3(0, rigidbody.velocity.y, rigidbody.velocity.z);
                }

            }).OnKill(() =>
            {
                rigidbody.velocity = VectorHelper.ToVector3(0, rigidbody.velocity.y, rigidbody.velocity.z);
            });
    }



    private void Update()
    {
        if (rigidbody)
        {
            // Counts ticks where the ball is moving but slower than 1 unit per second; a ball at
            // exactly zero speed is not counted.
            if ( rigidbody.velocity.magnitude!=0)
            {
                if (rigidbody.velocity.magnitude < 1)
                {
                    dieCount++;
                }
            }
            // Clamping runs every tick, so a force that pushes past a cap is trimmed back on the
            // next tick.
            if (rigidbody.velocity.z >= speedMaxZ)
            {
                rigidbody.velocity = VectorHelper.ToVector3(rigidbody.velocity.x, rigidbody.velocity.y, speedMaxZ);
            }
            if (rigidbody.velocity.y >=speedMaxY)
            {
                rigidbody.velocity = VectorHelper.ToVector3(rigidbody.velocity.x, speedMaxY, rigidbody.velocity.z);
            }

            if (phantomFollow && phantomLetf && phantomRight)
            {
                Rigidbody leftBody = phantomLetf.GetComponentInChildren<Rigidbody>();
                if (leftBody)
                {
                    if (leftBody.velocity.z >= speedMaxZ)
                    {
                        leftBody.velocity = VectorHelper.ToVector3(leftBody.velocity.x, leftBody.velocity.y, speedMaxZ);
                    }
                    if (leftBody.velocity.y >= speedMaxY)
                    {
                        leftBody.velocity = VectorHelper.ToVector3(leftBody.velocity.x, speedMaxY, leftBody.velocity.z);
                    }
                }
                Rigidbody rightBody = phantomRight.GetComponentInChildren<Rigidbody>();
                if (rightBody)
                {
                    if (rightBody.velocity.z >= speedMaxZ)
                    {
                        rightBody.velocity = VectorHelper.ToVector3(rightBody.velocity.x, rightBody.velocity.y, speedMaxZ);
                    }
                    if (rightBody.velocity.y >= speedMaxY)
                    {
                        rightBody.velocity = VectorHelper.ToVector3(rightBody.velocity.x, speedMaxY, rightBody.velocity.z);
                    }
                }
            }
            // A grounded ball not yet judged stuck gets a forward force of speed × 5 each tick
            // while its z velocity is at or below speed, for example 250 for speed 50. Following
            // phantoms get the same push and have gravity turned on.
            if (isOnTheGround)
            {
                if (rigidbody.velocity.z <= speed && dieCount<120)
                {
                    rigidbody.AddForce(0, 0, speed * 5);
                    if (phantomFollow && phantomLetf && phantomRight)
                    {
                        Rigidbody leftBody = phantomLetf.GetComponentInChildren<Rigidbody>();
                        if (leftBody)
                        {
                            leftBody.useGravity = true;
                            leftBody.AddForce(0, 0, speed * 5);
                        }
                        Rigidbody rightBody = phantomRight.GetComponentInChildren<Rigidbody>();
                        if (rightBody) {
                            rightBody.useGravity = true;
                            rightBody.AddForce(0, 0, speed * 5);
                        }
                    }
                }
            }
        }
        if (effects)
        {
            effects.transform.position = bullet.transform.position;    
        }
    }


    private void MoveParabolic()
    {
        if (bullet.transform.position.y + 2 < -1)
        {
            isMove = false;
            return;
        }

        time += Time.deltaTime;
        float verticalDistance = verticalSpeed - g * time;
        bullet.transform.Translate(moveDirection.normalized * speed * Time.deltaTime, Space.World);
        bullet.transform.Translate(Vector3.up * verticalDistance * Time.deltaTime, Space.World);
        float currentAngle = -angle + angleSpeed * time;
        bullet.transform.eulerAngles = VectorHelper.ToVector3(currentAngle, bullet.transform.eulerAngles.y, bullet.transform.eulerAngles.z);
    }

    private void MoveLine()
    {
        bullet.transform.Translate(Vector3.forward * speed * Time.deltaTime * direction);
        if (transverseSpeed != 0)
        {
            if (transverseSpeed > 0)
            {
                bullet.transform.Translate(Vector3.right * transverseSpeed * Time.deltaTime);
            }
            else
            {
                bullet.transform.Translate(Vector3.left * Math.Abs(transverseSpeed) * Time.deltaTime);
            }
        }
    }

    public void TrunBack()
    {
        direction *= -1;
    }

    /// <summary>
    /// Removes the game-loop hook before destroying the ball and the effects holder, so Update
    /// never runs on a destroyed object.
    /// </summary>
    public void Dispose()
    {
        triggerEvent = null;
        moveTarget = null;
        while (effectQueue.Count != 0)
        {
            effectQueue.Dequeue().Dispose();
            effectQueue.TrimExcess();
        }
        GameLoop.onUpdate -= Update;
        SetActive(false);
        GameObject.Destroy(bullet);
        GameObject.Destroy(effects);
        // The phantoms exist only if CreatePhantomBowling found its prefab, so each one is checked
        // before it is destroyed.
        if (phantomLetf)
        {
            phantomLetf.SetActive(false);
            GameObject.Destroy(phantomLetf);
        }
        if (phantomRight)
        {
            phantomRight.SetActive(false);
            GameObject.Destroy(phantomRight);
        }
    }

    public void LookAtTarget(float target_x, float target_y, float target_z)
    {
        Vector3 target = VectorHelper.ToVector3(target_x, target_y, target_z);
        bullet.transform.LookAt(target);
    }

    public void SetCanTrigger(bool can)
    {
        this.canTrigger = can;
    }

    public void SetTriggerStayInterval(float interval)
    {
        memberTriggerInterval = interval;
        if (triggerEvent)
        {
            triggerEvent.TriggerStayInterval = interval;
        }
    }

    public bool IsAvtive()
    {
        return bullet.activeSelf;
    }

    /// <summary>
    /// Turns toward the point and moves speed × deltaTime along the new forward, so each call
    /// advances one frame's worth of movement.
    /// </summary>
    public void MoveLookAtPosition(float x, float y, float z, float speed)
    {
        LookAtTarget(x, y, z);
        bullet.transform.Translate(bullet.transform.forward * Time.deltaTime * speed, Space.World);
    }

    /// <summary>
    /// Steps straight toward the point by at most speed / 100 units per call without overshooting,
    /// for example 2.5 for speed 250, then faces the point.
    /// </summary>
    public void MoveLookAtTarget(float x, float y, float z, float speed)
    {
        lookTarget.x = x;
        lookTarget.y = y;
        lookTarget.z = z;
        bullet.transform.position = Vector3.MoveTowards(bullet.transform.position, lookTarget, speed / 100f);
        LookAtTarget(x, y, z);
    }

    /// <summary>
    /// Parents obj under the effects holder at a local offset, so it follows the ball's position
    /// through Update.
    /// </summary>
    public void AddEffect(GameObject obj, float x = 0, float y = 0, float z = 0)
    {
        obj.transform.SetParent(effects.transform);
        obj.transform.localPosition = VectorHelper.ToVector3(x, y, z);
    }

    public void PlayAllEffect()
    {
        isPlayEffect = true;
    }

    public void SetMemberId(int id)
    {
        this.MemberId = id;
    }

    public void SetRotate(bool isrotate, float x = 0, float y = 0, float z = 0)
    {
        this.isRotate = isrotate;
        this.rotate = new Vector3(x, y, z);
    }

    public void MoveToTarget(GameObject target, float offset_x = 0, float offset_y = 0, float offset_z = 0)
    {
        // A zero offset leaves the previous moveOffset in place.
        if (offset_x != 0 || offset_y != 0 || offset_z != 0)
        {
            moveOffset = new Vector3(offset_x, offset_y, offset_z);
        }
        moveTarget = target;
    }

    /// <summary>
    /// Fades _MainColor on each Bowling child's material to (r, g, b) over duration seconds; the
    /// Color constructor sets alpha to 1. Reading .material gives each renderer its own material
    /// instance, so other objects that share the asset keep their color.
    /// </summary>
    public void SetColor(float r, float g, float b, float duration = 0)
    {
        for (int i = 0; i < bulletList.Count; i++)
        {
            bulletRender = bulletList[i].GetComponent<MeshRenderer>();
            if (bulletRender)
            {
                bulletMat = bulletRender.material;
                UnityEngine.Color color = new UnityEngine.Color(r, g, b);
                bulletMat.DOColor(color, "_MainColor", duration);
            }
        }
    }

    /// <summary>
    /// Unknown names fall back to the ball itself rather than null; only a missing ball gives null.
    /// </summary>
    public GameObject GetChild(string childname)
    {
        if (bullet == null)
        {
            Debug.LogError("C# FightBowling:GetChild bullet 空 ");
            return null; 
        }
        if (childList.ContainsKey(childname))
        {
            return childList[childname];
        }
        return bullet;
    }

    public void SetName(string name)
    {
        bullet.name = name;
    }

}
