/*
 * Every 3 s, resets the object to its starting pose and tweens it flying away from the "Bow"
 * object while tumbling. A cube marks the landing spot. The wait coroutine sets waitOver, and
 * Update calls StartMove. StartMove's Init resets the pose and starts the next wait, so the cycle
 * repeats.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class TestDieFly : MonoBehaviour
{
    Vector3 selfPos = Vector3.zero;
    Quaternion selfRot;
    bool waitOver;
    private float waitTime;
    // Start is called before the first frame update
    void Start()
    {
        selfPos = this.gameObject.transform.position;
        selfRot = this.gameObject.transform.rotation;
        waitTime = 3;
        StartCoroutine(wait());

    }

    private void Init()
    {
        this.gameObject.transform.position = selfPos;
        this.gameObject.transform.rotation = selfRot;
        waitTime = 3;
        StartCoroutine(wait());
    }

    private void StartMove()
    {
        Init();

        Vector3 targetPos = GameObject.Find("Bow").transform.position;
        Vector3 myPos = this.gameObject.transform.position;
        Vector3 targetPosXZ = VectorHelper.ToVector3(targetPos.x, 0, targetPos.z);
        Vector3 myPosXZ = VectorHelper.ToVector3(myPos.x, 0, myPos.z);
        Vector3 direction = (targetPosXZ - myPosXZ).normalized;//方向 改为面向移动

        // With d as the XZ distance to Bow, the object moves by direction*(d-10), so it always
        // ends 10 units from Bow. For d=4 it moves 6 away; for d=12 it moves 2 closer.
        float distandce = -Vector3.Distance(targetPosXZ,myPosXZ)+10;//距离//隐藏味面向距离 取-（向弓射击距离） +10

        Vector3 finalPos = this.gameObject.transform.position + direction * -distandce;//最终位置
        // The cube named after this object is reused, so repeat cycles don't create new ones.
        GameObject cube = GameObject.Find("Cube("+this.gameObject.name+")");
        if (cube ==null)
            cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
        Vector3 position = VectorHelper.ToVector3(finalPos.x, myPos.y, finalPos.z);
        cube.transform.position = position;
        cube.name = "Cube(" + this.gameObject.name + ")";

        // Each axis adds 360–540 degrees, so the object makes one to one-and-a-half turns per axis
        // over 1 s.
        float rotationx = UnityEngine.Random.Range(360f, 540f);
        float rotationy = UnityEngine.Random.Range(360f, 540f);
        float rotationz = UnityEngine.Random.Range(360f, 540f);
        //#### moveY 
        float moveY = UnityEngine.Random.Range(position.y + 5, position.y + 8);
        Sequence seq = DOTween.Sequence();
        seq.Append(this.gameObject.transform.DOMoveX(position.x, 1f).SetEase(Ease.OutQuad));   //分3种类型和次数执行 各种方向的各种表现

        seq.Insert(0, this.gameObject.transform.DOMoveZ(position.z, 1f).SetEase(Ease.OutQuad));
        seq.Insert(0, this.gameObject.transform.DOMoveY(moveY, 0.5f).SetEase(Ease.OutCirc));//#### 最高点向上
        seq.Insert(0, this.gameObject.transform.DOLocalRotate(VectorHelper.ToVector3(rotationx,rotationy,rotationz), 1, RotateMode.WorldAxisAdd).SetEase(Ease.Linear));
        // The fall starts at 0.5 s, right after the 0.5 s rise, so the arc ends with the 1 s
        // horizontal move.
        seq.Insert(0.5f, this.gameObject.transform.DOMoveY(position.y, 0.5f).SetEase(Ease.InQuad)); //####最大 向下
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(waitTime);
        waitOver = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(waitOver)
        {
            StartMove();
            // Cleared after StartMove, which has already started the next wait.
            waitOver = false;
        }
    }
}
