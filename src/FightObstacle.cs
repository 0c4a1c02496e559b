/*
 * Manages one bowling obstacle. It either instantiates a prefab from an asset bundle (Initialize)
 * or adopts an existing object (InitializeCustom), sets the tag and layer on that object and its
 * direct children, and attaches a TriggerEvent or CollisionEvent listener. Hits go to Lua as
 * "callback_bowling_obstacle_collision", with the other object's id first and this obstacle's id
 * second. One of the two initializers must run before the other methods, most of which use the
 * object without a null check. canCollision gates ground contacts.
 */
using UnityEngine;
using System;

public class FightObstacle : IDisposable 
{
    private GameObject obstacle;
    private Animator animator;
    private Rigidbody obstacleRigidbody;
    int id = 0;
    private float excursion;
    private TriggerEvent triggerEvent;
    private CollisionEvent collisionEvent;

    //碰撞体
    private BoxCollider boxCollider;//方块
    private CapsuleCollider capsuleCollider;//胶囊

    private bool canCollision;

    /// <summary>
    /// game_model is split by StringHelper into a bundle part and an asset path, and the bundle is
    /// loaded before the lookup. If the prefab is missing, the method logs and returns, leaving
    /// obstacle null.
    /// </summary>
    public void Initialize(int _id, string game_model, float x = 0, float y = 0, float z = 0,float face_x=0,float face_y=0,float face_z=0,string obstacle_tag="Obstacle") 
    {
        id = _id;
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(game_model)));
        GameObject prefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(game_model), StringHelper.StringToSplit(game_model));
        if (prefab == null)
        {
            Debug.LogError("FightObstacle.Initialize: game_model:" + game_model + " 为空");
            return;
        }

        obstacle = GameObject.Instantiate(prefab, VectorHelper.ToVector3(x, y, z), Quaternion.identity);
        // For a prefab named Rock and id 7, "Rock(Clone)" becomes "Rock(7)".
        obstacle.name = obstacle.name.Replace ("(Clone)", "(" + id + ")");   
        obstacle.transform.eulerAngles = VectorHelper.ToVector3(face_x, face_y, face_z);
        // The same string names both the tag and the layer. An unknown layer only logs, but Unity
        // throws for a tag that is not defined in the project.
        ChangeTag(obstacle_tag);
        ChangeLayer(obstacle_tag);
        AddColliderOrTrigger();

        // Ground contacts stay ignored until SetCanCollision(true) is called.
        canCollision = false;
    }

    public void SetCanCollision(bool isCollision) 
    {
        canCollision = isCollision;
    }

    /// <summary>
    /// The copy is placed at the obstacle's x and z with y fixed at 5. It is not parented to the
    /// obstacle, so it does not follow it and Dispose does not destroy it.
    /// </summary>
    public GameObject CreateBallIcon(string game_model)
    {
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(game_model)));
        GameObject prefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(game_model), StringHelper.StringToSplit(game_model));
        if (prefab == null)
        {
            Debug.LogError("FightObstacle.Initialize: game_model:" + game_model + " 为空");
            return null;
        }
        var go = GameObject.Instantiate(prefab);
        go.transform.position = VectorHelper.ToVector3(obstacle.transform.position.x, 5, obstacle.transform.position.z);
        go.name = go.name.Replace("(Clone)", "(" + id + ")");
        return go;
    }

    public void ChangeBallIcon(GameObject obj, string iconName)
    {
        // Only an object with a SpriteRenderer is changed. The sprite is taken from the atlas by
        // the first element of iconName's split.
        if (obj.TryGetComponent<SpriteRenderer>(out var renderer))
        {
            APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(iconName)));
            var atlas = GameObjectHelper.GetTextureInABPaths(StringHelper.GetSplitAB(iconName), StringHelper.StringToSplit(iconName));
            Sprite localImage = atlas.GetSprite(StringHelper.StringToSplit(iconName)[0]);
            renderer.sprite = localImage;
        }
    }

    public void ChangeBallMaterial(string ballMaterial)
    {
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(ballMaterial)));
        Material mateial = GameObjectHelper.GetMaterialInABPaths(StringHelper.GetSplitAB(ballMaterial), StringHelper.StringToSplit(ballMaterial));
        obstacle.GetComponent<MeshRenderer>().material = mateial;
    }

    /// <summary>
    /// Without a Rigidbody, the first Collider on the root or a child decides the mode: a trigger
    /// gets TriggerEvent, any other collider gets CollisionEvent, and with no collider nothing is
    /// attached. With a Rigidbody, a CapsuleCollider on the root is required; without it only an
    /// error is logged and no event is attached.
    /// </summary>
    private void AddColliderOrTrigger()
    {
        // Both components are read from the root only. boxCollider stays null when the root has
        // none, and GetColliderRect then returns zero corners.
        obstacle.TryGetComponent(out obstacleRigidbody);
        obstacle.TryGetComponent(out boxCollider);
        if (!obstacleRigidbody)
        {
            // The root is searched first, then its children. The listener is added to whichever
            // GameObject holds the found collider, so a collider on a child gets its listener on
            // that child.
            Collider colider = obstacle.GetComponent<Collider>();
            if (colider == null)
                colider = obstacle.GetComponentInChildren<Collider>();
            if (colider && colider.isTrigger)
            {
                triggerEvent = colider.gameObject.AddComponent<TriggerEvent>();
                triggerEvent.id = id;
                triggerEvent.onEnterAction = this.OnTriggerEnter;
            }
            else if (colider)
            {
                collisionEvent = colider.gameObject.AddComponent<CollisionEvent>();
                collisionEvent.id = id;
                collisionEvent.onEnterAction = this.OnCollisionEnter;
            }
        }
        else 
        {
            // With a Rigidbody, the CapsuleCollider must be on the root itself; children are not
            // searched.
            if (!obstacle.TryGetComponent(out capsuleCollider))
            {
                Debug.LogError("刚体碰撞缺少碰撞器capsuleCollider");
                return;
            }
            collisionEvent = capsuleCollider.gameObject.AddComponent<CollisionEvent>();
            collisionEvent.id = id;
            collisionEvent.onEnterAction = this.OnCollisionEnter;
        } 
    }

    /// <summary>
    /// The tag is read from the other collider. "Bowling" reports that object's CollisionEvent id,
    /// or 0 if it has none. "Ground" reports 0 as the other id, and only while canCollision is
    /// true. Other tags are ignored.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        switch (collision.collider.tag)
        {
            case "Bowling":
                CollisionEvent collisionEvent = collision.gameObject.GetComponent<CollisionEvent>();
                int otherId = 0;
                if (collisionEvent != null)
                {
                    otherId = collisionEvent.id;
                }
                APP.EventManager.CallLuaFunc("callback_bowling_obstacle_collision", otherId, id);
                break;
            case "Ground":
                if (canCollision) 
                {
                    APP.EventManager.CallLuaFunc("callback_bowling_obstacle_collision", 0, id);
                }
                break;
        }
        
       
    }

    /// <summary>
    /// A null object makes the method return at once without setting the id. Unlike Initialize, it
    /// leaves position, rotation and canCollision as they are.
    /// </summary>
    public void InitializeCustom(GameObject Obj, int _id, string obstacle_tag= "Obstacle") 
    {
        if (Obj == null) 
        {
            return;
        }
        id = _id;
        obstacle = Obj;
        ChangeTag(obstacle_tag);
        ChangeLayer(obstacle_tag);
        AddColliderOrTrigger();
    }

    /// <summary>
    /// With no arguments each of these setters uses zeros, so SetScale() shrinks the object to zero
    /// size.
    /// </summary>
    public void SetPosition(float x = 0, float y = 0, float z = 0) 
    {
        obstacle.transform.position = VectorHelper.ToVector3(x, y, z);
    }
    public void SetEulerAngles(float x = 0, float y = 0, float z = 0)
    {
        obstacle.transform.eulerAngles = VectorHelper.ToVector3(x, y, z);
    }
    public void SetScale(float x = 0, float y = 0, float z = 0)
    {
        obstacle.transform.localScale = VectorHelper.ToVector3(x, y, z);
    }

    public Vector3 GetPosition() 
    {
        // Only this getter checks for a missing or destroyed object; in that case it returns
        // Vector3.zero.
        if (obstacle) 
        {
            return obstacle.transform.position;
        }
        return Vector3.zero;
    }

    public GameObject GetGameObject() 
    {
        return obstacle;
    }

    public int GetId() 
    {
        return id;
    }

    //障碍偏移量
    public void SetObstacleExcursion(float excursion) 
    {
        this.excursion = excursion;
    }

    public float GetAngleWithWorld() 
    {
        // Tilt in degrees between the object's up axis and world up: 0 when upright, 90 on its
        // side, 180 upside down.
        return Vector3.Angle(obstacle.transform.up, Vector3.up);
    }

    //一级触发器进入,检测是否有触发检测
    public void OnTriggerEnter(Collider other)
    {
        // Called through TriggerEvent for trigger-mode obstacles. Only "Bowling" is handled. If
        // the other object has both listener components, the CollisionEvent id wins because it is
        // checked second.
        switch (other.tag)
        {
            case "Bowling":
                TriggerEvent triggerEvent = other.gameObject.GetComponent<TriggerEvent>();
                CollisionEvent collisionEvent = other.gameObject.GetComponent<CollisionEvent>();
                int otherId = 0;
                if (triggerEvent != null)
                {
                    otherId = triggerEvent.id;
                }
                if (collisionEvent != null)
                {
                    otherId = collisionEvent.id;
                }
                APP.EventManager.CallLuaFunc("callback_bowling_obstacle_collision", otherId, id);
                break;
        }
    }

    public void PlayAnimation(string animationName) 
    {
        // The Animator is looked up on the root at the first call and then cached.
        if (animator == null)
        {
            animator = obstacle.GetComponent<Animator>();
        }
        animator.Play(animationName);
    }
        
    public void Dispose()
    {
        // Only the triggerEvent reference is cleared. Unity destroys the object at the end of the
        // frame, and the listener components go with it.
        triggerEvent = null;
        GameObject.Destroy(obstacle);
        obstacle = null;
    }

    public void SetTrigger(bool isTrigger)
    {
        Collider colider = obstacle.GetComponent<Collider>();
        if (colider == null)
            colider = obstacle.GetComponentInChildren<Collider>();
        // A MeshCollider is made convex before it becomes a trigger, and made concave only after
        // it stops being one, because Unity does not support concave mesh triggers.
        if (isTrigger && colider.GetType() == typeof(MeshCollider)) 
        {
            ((MeshCollider)colider).convex = isTrigger;
        }
        colider.isTrigger = isTrigger;

        if (!isTrigger && colider.GetType() == typeof(MeshCollider)) 
        {
            ((MeshCollider)colider).convex = isTrigger;
        }
    }

    public bool IsAvtive()
    {
        return obstacle.activeSelf;
    }

    /// <summary>
    /// 修改层
    /// </summary>
    /// <param name="targetLayer"></param>
    public void ChangeLayer(string targetLayer) 
    {
        // NameToLayer returns -1 for an unknown name, and then nothing is changed. Only direct
        // children are updated, not deeper descendants.
        if (LayerMask.NameToLayer(targetLayer) == -1)
        {
            Debug.Log("Layer中不存在,请手动添加LayerName");
            return;
        }
        obstacle.layer = LayerMask.NameToLayer(targetLayer);
        foreach (Transform trans in obstacle.transform)//修改其字物体
        {
            trans.gameObject.layer = LayerMask.NameToLayer(targetLayer);
        }
    }

    //修改标签
    public void ChangeTag(string tagName)
    {
        obstacle.tag = tagName;
        // Children are retagged only for a tag other than "Untagged", so untagging the root leaves
        // its direct children with their old tags.
        if (!obstacle.tag.Equals("Untagged"))
        {
            foreach (Transform trans in obstacle.transform)//修改其字物体
            {
                trans.gameObject.tag = tagName;
            }
        }
    }

    public Rigidbody GetRigidbody() 
    {
        return obstacleRigidbody;
    }

    public void ClearSpeed()
    {
        if (obstacleRigidbody)
        {
            obstacleRigidbody.angularVelocity = Vector3.zero;
            obstacleRigidbody.velocity = Vector3.zero;
        }
    }

    /// <summary>
    /// Returns the four bottom corners of the root's box collider in world space, using the
    /// object's axes. Without a box collider on the root, it returns four zero vectors.
    /// </summary>
    public Vector3[] GetColliderRect() 
    {
        Vector3[] corners = new Vector3[4];
        if (!boxCollider)
        {
            return corners;
        }
        // boxCollider.center and size are used without the transform's rotation or scale applied
        // to them. Example: position (0,0,0), center (0,0.5,0), size (2,1,4) and no rotation give
        // corners[0] = (0,0.5,0) + (0,0,2) + (1,0,0) - (0,0.5,0) = (1,0,2).
        Vector3 center = obstacle.transform.position + boxCollider.center;
        corners[0] = center + obstacle.transform.forward * (boxCollider.size.z / 2) + obstacle.transform.right * (boxCollider.size.x / 2) - obstacle.transform.up * (boxCollider.size.y / 2);
        corners[1] = center + obstacle.transform.forward * (boxCollider.size.z / 2) - obstacle.transform.right * (boxCollider.size.x / 2) - obstacle.transform.up * (boxCollider.size.y / 2);
        corners[2] = center - obstacle.transform.forward * (boxCollider.size.z / 2) + obstacle.transform.right * (boxCollider.size.x / 2) - obstacle.transform.up * (boxCollider.size.y / 2);
        corners[3] = center - obstacle.transform.forward * (boxCollider.size.z / 2) - obstacle.transform.right * (boxCollider.size.x / 2) - obstacle.transform.up * (boxCollider.size.y / 2);

        return corners;
    }
}
