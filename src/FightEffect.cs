/*
 * Wraps one particle-system prefab instance loaded from an asset bundle, and lets callers place,
 * orient, scale, play, pause, stop, show, hide and destroy it. One of the two Initialize overloads
 * must run first: it loads the bundle, instantiates the prefab and stores its ParticleSystem,
 * which every other member reads. For the "once" state, the first overload takes the delete time
 * from the main module's start-lifetime multiplier, which setAutoRelease also uses; the parented
 * overload takes it from the caller. The play controls, SetId, Remove, GetGameObject and SetActive
 * return quietly without a particle, but the transform setters, IsAvtive and setAutoRelease do not
 * check.
 */
using System;
using UnityEngine;
/// <summary>
/// 粒子特效（或者播放一次会破坏自身的动画）
/// </summary>
public class FightEffect : IDisposable
{
    ParticleSystem particle;
    int effectId;
    /// <summary>
    /// A value of -1 means no known end time, which getDeleteTime reports for non-"once" effects
    /// created by the first overload.
    /// </summary>
    float deleteTime = -1;
    string m_effectState = "";
    public void SetId(int id) {
        effectId = id;
        if (particle) {
            // For example, "Hit(Clone)" with id 7 becomes "Hit(7)". Once renamed, no "(Clone)" is
            // left, so later calls leave the name unchanged.
            particle.gameObject.name = particle.gameObject.name.Replace("(Clone)", string.Format("({0})", effectId));
        }
    }
    public int GetId() {
        return effectId;
    } 
    public void Initialize(string game_model, float x = 0, float y = 0, float z = 0, float face_x = 0, float face_y = 0, float face_z = 0, string effectState = "once")
    {

        // The bundle is loaded before the lookup so the prefab can be found in it. The same string
        // yields both the bundle part and the path part.
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(game_model)));
        GameObject prefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(game_model), StringHelper.StringToSplit(game_model));
        if (prefab == null) {
            Debug.LogError("FightEffect.Initialize: game_model:" + game_model + " 为空");
            // On failure the particle field is left as it was, so the null-checking controls do
            // nothing on a fresh instance.
            return;
        }
        particle = GameObject.Instantiate(prefab, VectorHelper.ToVector3(x, y, z), Quaternion.identity).GetComponent<ParticleSystem>();
        particle.transform.eulerAngles = VectorHelper.ToVector3(face_x, face_y, face_z);
        Play();
        m_effectState = effectState;
        if (effectState == "once") {
            // For example, a multiplier of 1.5 gives a delete time of 1.5 seconds. Any other state
            // keeps -1.
            deleteTime = particle.main.startLifetimeMultiplier;
        }
    }

    public void setAutoRelease() {
        if (m_effectState == "once") {
            // This schedules destruction after the start-lifetime seconds. For other states
            // nothing is scheduled, and the caller must call Remove or Dispose.
            GameObject.Destroy(particle.gameObject, particle.main.startLifetimeMultiplier);
        }
    }
    /// <summary>
    /// 如果特效是loop就返回-1，不是loop的时候返回播放完成的时间
    /// </summary>
    /// <returns></returns>
    public float getDeleteTime() {
        return deleteTime;
    }

    /// <summary>
    /// 清除特效子节点的TrailRenderPoint残留
    /// </summary>
    private void ClearTrailRenderPoint()
    {
        // Only direct children are searched, not deeper descendants.
        foreach (Transform item in particle.transform)
        {
            TrailRenderer _trailRenderer = item.gameObject.GetComponent<TrailRenderer>();
            if (_trailRenderer)
            {
                _trailRenderer.Clear();
            }
        }
    }
    public void Initialize(string game_model,GameObject parent,float time, float x = 0, float y = 0, float z = 0, float face_x = 0, float face_y = 0, float face_z = 0, string effectState = "once")
    {
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(game_model)));
        GameObject prefab = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(game_model), StringHelper.StringToSplit(game_model));

        if (prefab == null)
        {
            Debug.LogError("FightEffect.Initialize: game_model:" + game_model + " 为空");
            return;
        }
        particle = GameObject.Instantiate(prefab, VectorHelper.ToVector3(x, y, z), Quaternion.identity).GetComponent<ParticleSystem>();
        particle.transform.SetParent(parent.transform);
        // The instance is created at x, y, z in world space, but after reparenting the same values
        // are applied as a local offset from the parent.
        particle.transform.localPosition = VectorHelper.ToVector3(x, y, z);
        particle.transform.localEulerAngles = VectorHelper.ToVector3(face_x, face_y, face_z);
        // In this overload the delete time comes from the caller.
        deleteTime = time;
        m_effectState = effectState;
        Play();
    }

    public void SetParent(Transform parent)
    {
        particle.transform.SetParent(parent);
    }

    public void SetPosition(float x = 0, float y = 0, float z = 0)
    {
        particle.transform.position = VectorHelper.ToVector3(x, y, z);
    }

    public void SetLocalPosition(float x = 0, float y = 0, float z = 0)
    {
        particle.transform.localPosition = VectorHelper.ToVector3(x, y, z);
    }

    public void SetEuler(float x = 0, float y = 0, float z = 0)
    {
        particle.transform.eulerAngles = VectorHelper.ToVector3(x, y, z);
    }

    public void SetLocalEuler(float x = 0, float y = 0, float z = 0)
    {
        particle.transform.localEulerAngles = VectorHelper.ToVector3(x, y, z);
    }

    public void SetScale(float scale)
    {
        particle.transform.localScale = Vector3.one * scale;
    }
    public Vector3 GetPosition() {
        return particle.transform.position;
    }
    #region 相关功能接口

    public void Play()
    {
        if (particle == null)
        {
            return;
        }
        // Trails are cleared first so that a replay does not begin with trail points left from an
        // earlier play.
        ClearTrailRenderPoint();
        // An effect that is already running is not restarted.
        if (particle.isPlaying == false)
        {
            particle.Play();
        }
    }

    public bool IsPlaying()
    {
        if (particle == null)
        {
            return false;
        }
        return particle.isPlaying;
    }

    public void Pause()
    {
        if (particle == null)
        {
            return;
        }
        if (particle.isPaused == false)
        {
            particle.Pause();
        }

    }

    public void Stop()
    {
        if (particle == null)
        {
            return;
        }
        if (particle.isStopped == false)
        {
            particle.Stop();
        }
    }

    public void Remove()
    {
        if (particle == null)
        {
            return;
        }
        // Unity destroys the object at the end of the frame. After that, the field compares equal
        // to null, so the guarded methods become no-ops.
        GameObject.Destroy(particle.gameObject);
    }
    public GameObject GetGameObject()
    {
        if (particle != null)
        {
            return particle.gameObject;
        }
        return null;
    }

    public void Dispose()
    {
        Remove();
    }




    #endregion
    /// <summary>
    /// 状态
    /// </summary>
    /// <returns></returns>
    public bool IsAvtive()
    {
        // This reads activeSelf, so it can return true while an inactive parent hides the effect.
        return particle.gameObject.activeSelf;
    }
    /// <summary>
    /// 激活
    /// </summary>
    /// <param name="active"></param>
    public void SetActive(bool active = true)
    {
        if (particle)
        {
            particle.gameObject.SetActive(active);
        }
    }
}
