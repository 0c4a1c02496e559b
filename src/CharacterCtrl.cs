/*
 * Moves a player's CharacterController each tick toward the direction held in disNormal, which
 * outside code writes. The constructor subscribes Update to GameLoop.onUpdate and Dispose removes
 * it, so an instance keeps steering its player on every tick until it is disposed. TouchEnded
 * clears the direction and the moving state, but only while isDown is set.
 */
using UnityEngine;
using FairyGUI;
using System;

public class CharacterCtrl : IDisposable
{
    public bool isDown = false;
    private bool isMove = false;

    private GameObject player;
    private AudioSource audioSource;

    public int moveSpeed;

    public GComponent view;
    private float gravity = 20f;

    public Vector3 disNormal = Vector3.zero;

    public CharacterCtrl(GameObject player)
    {
        this.player = player;
        if (player)
        {
            audioSource = player.GetComponent<AudioSource>();
        }
        GameLoop.onUpdate += Update;
    }

    private void Update()
    {
        TouchMoved();
    }

    public void Dispose()
    {
        isDown = false;
        isMove = false;
        view = null;
        player = null;
        GameLoop.onUpdate -= Update;
    }

    private void TouchMoved()
    {
        float dis = disNormal.sqrMagnitude;
        CharacterController characterController = player.GetComponent<CharacterController>();
        // isMove latches: once the squared length passes 1000, movement continues every tick even
        // as disNormal shrinks, until TouchEnded or Dispose clears it. For example, a vector
        // (30,0,20) has a sqrMagnitude of 900+400=1300, which starts movement.
        if (dis > 1000f || isMove)
        {
            isMove = true;
            Vector3 vec = VectorHelper.ToVector3(disNormal.normalized.x, 0, disNormal.normalized.z);
            // The downward term is multiplied again by moveSpeed and deltaTime in the Move call,
            // so how fast the character falls depends on moveSpeed.
            vec.y -= gravity * Time.deltaTime;
            characterController.Move(vec * moveSpeed * Time.deltaTime);
            GameObject gameObject = player.GetComponent<ReferenceCollector>().Get<GameObject>("Character");
            gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, Quaternion.LookRotation(disNormal), Time.deltaTime * 10f);
        }
    }

    public void TouchEnded()
    {
        if (!isDown)
        {
            return;
        }
        isDown = false;
        isMove = false;
        disNormal = Vector3.zero;
    }
}
