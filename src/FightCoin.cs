/*
 * Manages one pooled coin. Initialize loads and instantiates the model and hooks Update into
 * GameLoop; MoveToTarget waits out a delay and then sets a target; Update flies the coin there and
 * calls Dispose once it is close. Dispose marks the coin free, hides it and unhooks Update, and a
 * pool that finds it through CheckIsFree brings it back with ReInit, which hooks Update again.
 * Initialize must succeed first, since the other members use the coin object directly.
 */
using UnityEngine;
using DG.Tweening;

public class FightCoin : System.IDisposable
{
    private GameObject coin;
    private Animator animator;
    /// <summary>
    /// Distance moved per Update call, not per second; MoveToTarget derives it from flyTime.
    /// </summary>
    private float speed = 1;
    private float angleSpeed = 4;
    private GameObject moveTarget;
    private Sequence sequence;
    private Tween delay;
    private int id;
    private float release_dis = 1.0f;
    private Vector3 moveOffset = Vector3.zero;

    // 公转和自转速度
    private Vector3 roteSpeed;

    private bool isFree = false;

    /// <summary>
    /// Seconds the flight is planned to take; MoveToTarget turns this into a per-frame step.
    /// </summary>
    private float flyTime = 0.3f;

    /// <summary>
    /// Seconds spent flying; after one second the step is forced to 1, and Dispose resets it to 0.
    /// </summary>
    private float lifeTime = 0;
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="game_model">资源路径</param>
    /// <param name="x">初始x</param>
    /// <param name="y">初始y</param>
    /// <param name="z">初始z</param>
    /// <param name="face_x">初始x欧拉角</param>
    /// <param name="face_y">初始y欧拉角</param>
    /// <param name="face_z">初始z欧拉角</param>
    public void Initialize(string game_model, float x = 0, float y = 0, float z = 0, float face_x = 0, float face_y = 0, float face_z = 0)
    {
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(game_model)));
        GameObject prefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(game_model), StringHelper.StringToSplit(game_model));
        if (prefab == null)
        {
            Debug.LogError("Fightcoin.Initialize: game_model:" + game_model + " 为空");
            return;
        }
        coin = GameObject.Instantiate(prefab, VectorHelper.ToVector3(x, y, z), Quaternion.identity);
        coin.transform.eulerAngles = VectorHelper.ToVector3(face_x, face_y, face_z);
        roteSpeed = new Vector3(0, angleSpeed, 0);

        GameLoop.onUpdate += Update;
        isFree = false;
    }

    /// <summary>
    /// 复用对象时,重新初始化一次对象
    /// </summary>
    /// <param name="x">重新初始化x值</param>
    /// <param name="y">重新初始化y值</param>
    /// <param name="z">重新初始化z值</param>
    /// <param name="face_x">重新初始化x欧拉角</param>
    /// <param name="face_y">重新初始化y欧拉角</param>
    /// <param name="face_z">重新初始化z欧拉角</param>
    public void ReInit(float x = 0, float y = 0, float z = 0, float face_x = 0, float face_y = 0, float face_z = 0)
    {
        // Expects a coin freed by Dispose, which removed this handler; subscribing while the
        // handler is still hooked would make Update run twice per tick.
        GameLoop.onUpdate += Update;
        SetPosition(x, y, z);
        SetEulerAngles(face_x, face_y, face_z);
        isFree = false;
        SetActive(true);
    }

    /// <summary>
    /// 检查这个金币是否空闲
    /// </summary>
    public bool CheckIsFree()
    {
        return isFree;
    }

    public void SetId(int _id)
    {
        // Only the first call renames the coin, since after it the name has no (Clone) left to
        // replace.
        id = _id;
        coin.name = coin.name.Replace("(Clone)", string.Format("({0})", id));
    }

    public void SetPosition(float x = 0, float y = 0, float z = 0)
    {
        coin.transform.position = VectorHelper.ToVector3(x, y, z);
    }

    public Vector3 GetPosition()
    {
        return coin.transform.position;
    }

    public void SetEulerAngles(float x = 0, float y = 0, float z = 0)
    {
        coin.transform.eulerAngles = VectorHelper.ToVector3(x, y, z);
    }

    public void SetScale(float x = 0, float y = 0, float z = 0)
    {
        coin.transform.localScale = VectorHelper.ToVector3(x, y, z);
    }

    public GameObject GetGameObject()
    {
        return coin;
    }

    public void PlayAnimation(string animationName)
    {
        // The Animator is looked up on first use and then cached.
        if (animator == null)
        {
            animator = coin.GetComponent<Animator>();
        }
        animator.Play(animationName);
    }

    /// <summary>
    /// This returns the coin to the pool; the GameObject and any running jump are kept, and a move
    /// still waiting for its delay is cancelled. It is also called from Update once the coin
    /// reaches its target.
    /// </summary>
    public void Dispose()
    {
        isFree = true;
        SetActive(false);
        moveTarget = null;
        lifeTime = 0;
        GameLoop.onUpdate -= Update;
        delay.Kill();
    }
    /// <summary>
    /// Jumps once by the given offset from the current position with linear easing. The jump is
    /// kept in sequence so MoveToTarget can kill it when the flight starts.
    /// </summary>
    public void DoJump(float endx, float endy, float endz, float duration, float jumpPower = 1)
    {
        if (coin)
        {
            Vector3 target = coin.transform.position + new Vector3(endx, endy, endz);
            sequence = DOTween.Sequence();
            sequence.Append(coin.transform.DOJump(target, jumpPower, 1, duration).SetEase(Ease.Linear));
        }
    }


    private void SetFlyTime(float time)
    {
        flyTime = time;
    }
    /// <summary>
    /// 延时后金币飞向目标,接近目标后回收
    /// </summary>
    /// <param name="target">目标</param>
    /// <param name="callback_time">延时移动时间</param>
    public void MoveToTarget(GameObject target, float offset_x = 0, float offset_y = 0, float offset_z = 0, float callback_time = 0)
    {
        if (coin == null)
        {
            return;
        }

        // A null target clears any current target and schedules nothing.
        if (target == null)
        {
            moveTarget = null;
            return;
        }
        float timer = 0;
        // A tween of a throwaway value from 0 to 1 over callback_time acts as the timer; its
        // completion starts the flight.
        delay = DOTween.To(() => timer, (x) => timer = x, 1, callback_time).OnComplete(() =>
        {
            sequence.Kill();
            if (offset_x != 0 || offset_y != 0 || offset_z != 0)
            {
                moveOffset = new Vector3(offset_x, offset_y, offset_z);
            }
            moveTarget = target;
            float distance = Vector3.Distance(coin.transform.position, target.transform.position + moveOffset);
            // Sets the step so the distance is covered in flyTime at the current frame time: 6
            // units with flyTime 0.3 and deltaTime 0.02 gives 15 frames, or 0.4 units per frame.
            speed = distance / (flyTime / Time.deltaTime);
        });
    }

    private void Update()
    {
        if (moveTarget && coin)
        {
            lifeTime += Time.deltaTime;
            // Past one second of flight, a fixed step of 1 per frame replaces the planned one.
            if(lifeTime > 1f)
            {
                speed = 1f;
            }
            coin.transform.position = Vector3.MoveTowards(coin.transform.position, moveTarget.transform.position + moveOffset, speed);
            // The coin is released within release_dis of the target plus moveOffset.
            if (Vector3.Distance(moveTarget.transform.position + moveOffset, coin.transform.position) < release_dis)
            {
                Dispose();
            }
        }

    }

    public void SetSpeed(float speed)
    {
        this.speed = speed;
    }

    public void SetAngleSpeed(float speed)
    {
        this.angleSpeed = speed;
        roteSpeed = new Vector3(0, angleSpeed, 0);
    }

    public bool IsAvtive()
    {
        return coin.activeSelf;
    }
    public void SetActive(bool active = true)
    {
        if (coin)
        {
            coin.SetActive(active);
        }

    }
}
