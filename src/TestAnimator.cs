/*
 * Test component that drives DOTween animations on a member object. It provides a double jump with
 * an endless spin, and a shake followed by a knockback move. An OnGUI button tints the member's
 * material blue. OnClick's order matters: AddShake makes a fresh paused sequence, AddMove appends
 * to that same sequence, and Play starts it.
 */
using UnityEngine;
using DG.Tweening;

public class TestAnimator : MonoBehaviour
{
    public Animator animator;
    public Transform[] targets;
    public GameObject member;
    public GameObject cube1;
    public GameObject cube2;
    public GameObject cube3;
    public GameObject cube4;
    public Material mat;
    public void DoJump(Transform target) {
        // The int Range overload gives offsets of -5..4 on x and z around the current position.
        Vector3 targetPos = target.position + new Vector3(Random.Range(-5, 5), 0, Random.Range(-5, 5));
        Vector3 rotateVec = new Vector3(0, 720, 0);
        DG.Tweening.Sequence seq = DOTween.Sequence();
        // First a 2-unit-high single jump over 0.5 s, then a 0.5-unit hop onto the same spot with
        // an OutBack ease.
        seq.Append(target.DOJump(targetPos, 2, 1, 0.5f).SetEase(Ease.Linear));
        seq.Append(target.DOJump(targetPos, 0.5f, 1, 0.5f).SetEase(Ease.OutBack));
        // The endless spin starts when the sequence completes, so only after both 0.5 s jumps have
        // finished; nested in the sequence it would spin once only.
        seq.OnComplete(() => target.DOLocalRotate(rotateVec, 2, RotateMode.FastBeyond360).SetLoops(-1));
    }
    public void OnClick(string str) {
        AddShake();
        AddMove();
        Play();
    }

    DG.Tweening.Sequence sequence;
    /// <summary>
    /// 表情播放动画 第二个版本 按照统一的播放规则来
    /// </summary>
    public void Hitback(float bulletpos_x = 0, float bulletpos_y = 0, float bulletpos_z = 0, float distance = 2)//自身模型位置,距离距离可以配置
    {
        // A hit that arrives while the previous sequence still plays is ignored rather than
        // restarting it.
        if (sequence != null && sequence.IsPlaying())
        {
            return;
        }
        sequence.Kill(false);
        sequence = DOTween.Sequence();

        //碰撞到子弹当前点的位置
        Vector3 colliderPos = VectorHelper.ToVector3(bulletpos_x, member.transform.position.y, bulletpos_z);
        Debug.Log("HitBack=="+colliderPos);
        //它要往这个现实朝这个方向飞过去
        Vector3 moveLocation = member.transform.forward * -1 * distance;

        Debug.Log(moveLocation);
        sequence.Append(member.transform.Find("Character").DOShakePosition(3f, Vector3.forward * 2, 20, 90f, false, true));
        // Append chains the 0.2 s move after the 3 s shake. Its target is fixed when the sequence
        // is built, not when it plays.
        sequence.Append(member.transform.DOMove(member.transform.position + moveLocation, 0.2f));
    }

    /// <summary>
    /// AddShake
    /// </summary>
    public void AddShake()
    {
        sequence.Kill(false);
        sequence = DOTween.Sequence();
        sequence.Append(member.transform.Find("Character").DOShakePosition(3f, Vector3.forward * 2, 20, 90f, false, true));
        // Paused so that nothing runs until Play.
        sequence.Pause();
    }
    /// <summary>
    /// AddMove
    /// </summary>
    public void AddMove()
    {
        // The end point is captured now, so moving the member before Play does not change where it
        // lands.
        Vector3 moveLocation = member.transform.forward * -1 * 2;
        sequence.Append(member.transform.DOMove(member.transform.position + moveLocation, 0.2f));
        sequence.Pause();
    }


    public void Play()
    {
        sequence.Play();
    }

    private void OnGUI()
    {
        if (GUI.Button(new Rect(100, 100, 100, 100), "blue"))
        {
            // Renderer.material returns this renderer's own material instance, so only this member
            // turns blue.
            mat = member.GetComponentInChildren<MeshRenderer>().material;
            if (mat)
            {
                Color color = new Color(0f, 0.25f, 1f);
                mat.SetColor("_Color", color);
            }
        }
        if (GUI.Button(new Rect(100, 300, 100, 100), "red"))
        {
        }
    }
}
