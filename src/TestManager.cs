using UnityEngine;
using UnityEngine.AI;

public class TestManager : MonoBehaviour
{
    public RoleEvent Role;
    public Transform Monster;
    private CharacterController character;
    private ReferenceCollector roleReferenceCollector;
    public ParticleSystem StepParticle;

    private Vector2 startPos;//起始位置
    private Vector2 updatePos;//更新位置
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        print("TestManager Update");
        //touch event
        if (Input.GetMouseButtonDown(0))//开始触摸
        {
            TouchStart();
        }
        if (Input.GetMouseButton(0))//移动触摸
        {
            TouchMove();
        }
        if (Input.GetMouseButtonUp(0))//结束触摸
        {
            TouchEnd();
        }
        // These are the pointer's screen positions at the press and now. While they differ,
        // their difference is sent as the move every frame.
        if (updatePos != startPos)//start 和update不一致的时候就是触摸，把差值传进去
        {
            Vector2 result = updatePos - startPos;//差值传进去
            Role.SetMove(result);
        }
    }
    /// <summary>
    /// 触摸开始
    /// </summary>
    void TouchStart()
    {
        Debug.Log("TouchStart");
        startPos = Input.mousePosition;
    }
    /// <summary>
    /// 触摸移动
    /// </summary>
    void TouchMove()
    {
        updatePos = Input.mousePosition;
        Debug.Log("TouchMove:  "+startPos.ToString()+"  "+ updatePos.ToString());
    }
    /// <summary>
    /// 触摸结束
    /// </summary>
    void TouchEnd()
    {
        Debug.Log("TouchEnd");

        //移动之后会不断触发方向事件，所以不能清0
        updatePos = startPos;//触发结束的时候把两个值设置为一样的，这样就不会出发方向事件
    }
}
