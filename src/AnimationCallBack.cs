/*
 * Redirects every animation event on the Animator controller's clips to AniCallBack, which reports
 * this component's id to Lua through "callback_member_animation". Init must run first, because it
 * sets the id and collects the clips that Reset rewrites.
 */
using System.Collections.Generic;
using UnityEngine;

//动画时间戳
public class AnimationCallBack : MonoBehaviour
{
    public int id;

    Animator animator;
    RuntimeAnimatorController runtimeAnimator;
    AnimatorClipInfo[] clipInfos;
    AnimationClip[] clips;

    List<AnimationEvent> newEvents = new List<AnimationEvent>();//存储新事件
    //初始化
    public void Init(int id, Animator ani)
    {
        this.id = id;
        animator = ani;
        runtimeAnimator = animator.runtimeAnimatorController; //得到Animator的运行时控件  
        clips = runtimeAnimator.animationClips; //得到该动画控制器中的所有动画的剪辑

        Reset();
    }

    public void AniCallBack()
    {
        APP.EventManager.CallLuaFunc("callback_member_animation", id);
    }

    private void Reset()
    {
        // For each clip, the events are copied into newEvents, the clip's event list is emptied,
        // and the copies are added back. The clip therefore ends with the same number of events
        // rather than twice as many.
        for (int i = 0; i < clips.Length; i++)
        {
            newEvents.Clear();
            AnimationClip clip = clips[i];
            AnimationEvent[] events = clip.events;
            clip.events = null;
            for (int j = 0; j < events.Length; j++)
            {
                AnimationEvent e = new AnimationEvent();
                CloneEvent(events[j], e);
                newEvents.Add(e);
            }
            clip.events = null;
            for (int j = 0; j < newEvents.Count; j++)
            {
                clip.AddEvent(newEvents[j]);
            }
        }
    }

    private void CloneEvent(AnimationEvent source, AnimationEvent copy)
    {
        // Only the target method changes; time and every parameter are kept, so each event still
        // fires at its original moment.
        copy.functionName = "AniCallBack";
        copy.floatParameter = source.floatParameter;
        copy.intParameter = source.intParameter;
        copy.objectReferenceParameter = source.objectReferenceParameter;
        copy.stringParameter = source.stringParameter;
        copy.time = source.time;
    }
}
