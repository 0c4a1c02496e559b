/*
 * At Start, attaches an AnimationCallBack to this object, initialised with 100 and its Animator.
 */
using UnityEngine;

public class TestAnimationEvent : MonoBehaviour
{
    void Start()
    {        
        Animator ani = gameObject.GetComponent<Animator>();
        gameObject.AddComponent<AnimationCallBack>().Init(100, ani);
    }    
}
