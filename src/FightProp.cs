/*
 * Wraps one reusable prop object that can jump with a DOTween sequence or chase a target
 * GameObject frame by frame. Initialize instantiates it from an asset bundle and subscribes Update
 * to GameLoop.onUpdate. Dispose marks it free, hides it, stops its tweens and unsubscribes; ReInit
 * subscribes and shows it again. CheckIsFree tells a caller which instances can be reused.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class FightProp : IDisposable
{
    private GameObject prop;
    private Animator animator;
    private GameObject moveTarget;//运动目标
    private float speed = 1;//速度

    private float release_dis = 1;
    private Vector3 moveOffset = Vector3.zero;

    /// <summary>
    /// Seconds a chase should take. MoveToTarget turns this into a per-frame step using the current
    /// frame time.
    /// </summary>
    private float flyTime = 0.3f;//飞行时间 一秒内飞行若要达到 flyTime 则需要每帧移动是多少 一秒除以需要时间

    private Sequence sequence;//动画序列
    private Tween delay;//延时
    int id = 0;
    private bool isFree = false;

    private float lifeTime = 0;

    public void Initialize(string game_model, float x = 0, float y=0, float z=0) 
    {
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(game_model)));
        GameObject prefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(game_model), StringHelper.StringToSplit(game_model));
        if (prefab == null) 
        {
            Debug.LogError("FightProp.Initialize: game_model:" + game_model + " 为空");
            return;
        }

        prop = GameObject.Instantiate(prefab, VectorHelper.ToVector3(x,y,z), Quaternion.identity);
        GameLoop.onUpdate += Update;
        isFree = false;
    }

    //防止物体被释放了还一直被引用 对其进行重置
    public void ReInit(float x = 0, float y = 0, float z = 0) 
    {
        // Each call to Initialize or ReInit adds Update once more, so these calls must alternate
        // with Dispose. A double subscription runs Update twice per frame.
        GameLoop.onUpdate += Update;
        SetPosition(x, y, z);
        SetActive();
        isFree = false;

    }


    public bool CheckIsFree() 
    {
        return isFree;
    }

    public void SetId(int _id) 
    {
        id = _id;
        // Only a name that still contains "(Clone)" is changed, so a second SetId leaves the first
        // id in the name.
        prop.name = prop.name.Replace("(Clone)", "(" + id +")");
    }

    public int GetId() 
    {
        return id;
    }


    public void SetPosition(float x = 0, float y = 0, float z = 0) 
    {
        prop.transform.position = VectorHelper.ToVector3(x, y, z);
    }

    public Vector3 GetPosition()
    {
        return prop.transform.position;
    }


    public void SetEulerAngles(float x = 0, float y = 0, float z = 0)
    {
        prop.transform.eulerAngles = VectorHelper.ToVector3(x, y, z);
    }

    public void SetScale(float x = 0, float y = 0, float z = 0)
    {
        prop.transform.localScale = VectorHelper.ToVector3(x, y, z);
    }

    public GameObject GetGameObject() 
    {
        return prop;
    }
    public void PlayAnimation(string animationName)
    {
        if (animator == null)
        {
            animator = prop.GetComponent<Animator>();
        }
        animator.Play(animationName);
    }

    public void Dispose()
    {
        isFree = true;
        SetActive(false);
        moveTarget = null;
        lifeTime = 0;
        GameLoop.onUpdate -= Update;
        // Kill is an extension method, so a null sequence or delay does not throw here.
        sequence.Kill();
        delay.Kill();
    }

    //物体运动方法（弹跳方式）
    public void DoJump(float endx, float endy, float endz,float duration,float jumpPower=1)
    {
        if (prop)
        {
            // The end values are offsets from the current position, reached in one linear jump of
            // the given height.
            Vector3 target = prop.transform.position + new Vector3(endx, endy, endz);
            sequence = DOTween.Sequence();//开启序列动画
            sequence.Append(prop.transform.DOJump(target, jumpPower, 1, duration).SetEase(Ease.Linear));
        }
    }


    //设置运动时间
    private void SetFlyTime(float time)
    {
        flyTime = time;
    }

    /// <summary>
    /// 开始运动
    /// </summary>
    public void MoveToTarget(GameObject target, float offset_x = 0, float offset_y = 0, float offset_z=0,float callback_time=0) 
    {
        if (prop == null) 
        {
            return;
        }

        float timer = 0;
        // A float tween from 0 to 1 over callback_time serves only as a delay. When it completes,
        // it kills any jump sequence and starts the chase. All-zero offsets keep the previous
        // moveOffset instead of clearing it.
        delay = DOTween.To(() => { return timer; }, (x) => { timer = x; }, 1, callback_time).OnComplete(() => 
        {
            //停止之前的动画序列
            DG.Tweening.TweenExtensions.Kill(sequence);

            if (offset_x != 0 || offset_y!= 0 ||offset_z!=0) 
            {
                this.moveOffset = new Vector3(offset_x, offset_y, offset_z);
            }

            moveTarget = target;
            lifeTime = 0;

            //计算运动速度
            if (prop) 
            {
                float distance = Vector3.Distance(prop.transform.position, target.transform.position + moveOffset);
                // Example: a distance of 6, flyTime 0.3 and a frame time of 0.02 give 15 frames,
                // so speed is 0.4 units per frame and the prop arrives in about 0.3 s at that
                // frame rate.
                speed = distance / (flyTime / Time.deltaTime);
            }
        });
    }

    public void Update() 
    {
        if (moveTarget && prop)
        {

            lifeTime += Time.deltaTime;
            // After one second of chasing, the step becomes a fixed 1 unit per frame, whatever the
            // frame rate.
            if (lifeTime > 1) 
            {
                speed = 1;
            }
            // MoveTowards never passes the target point. The prop keeps following it until Dispose
            // clears moveTarget or the target is destroyed.
            prop.transform.position = Vector3.MoveTowards(prop.transform.position, moveTarget.transform.position + moveOffset,speed);
        }
    }
    
    public void SetSpeed(float speed) 
    {
        this.speed = speed;
    }

    public bool IsAvtive() 
    {
        return prop.activeSelf;
    }

    public void SetActive(bool active=true) 
    {
        if (prop) 
        {
            prop.SetActive(active);
        }
     
    }
}
