/*
 * Singleton that gives callers plain-float methods for FairyGUI coordinate conversion, panel
 * creation and caching, 3D models under UI objects, DOTween tweens, rigidbody queries and a
 * bowling render image. Several tweens hand their completion to Lua functions registered in
 * APP.EventManager by name. Panels stay in panelDict from CreateUIToPanel until HidePanel releases
 * them, and _textureDict is shared with the loaders that cache textures by name. Every tween made
 * by TweenDOValue writes the one public TweenValue field.
 */
using DG.Tweening;
using FairyGUI;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIManager : Singleton<UIManager>
{
    public float TweenValue;
    /// <summary>
    /// Public so loaders can add to it; no method in this class removes entries, so textures stay
    /// cached for the singleton's life.
    /// </summary>
    public Dictionary<string, NTexture> _textureDict = new Dictionary<string, NTexture>();
    private Dictionary<string, UIPanel> panelDict = new Dictionary<string, UIPanel>();
    /// <summary>
    /// Created by the first RenderBowlingTexture call and kept, so later calls reuse the GGraph
    /// passed that first time.
    /// </summary>
    private RenderBowlingImage _renderImage;
    private Sequence sequence = DOTween.Sequence();

    public Vector2 GlobalToLocal(float x, float y)
    {
        return GRoot.inst.GlobalToLocal(VectorHelper.ToVector2(x, y));
    }

    public Vector2 LocalToGlobal(float x, float y)
    {
        return GRoot.inst.LocalToGlobal(VectorHelper.ToVector2(x, y));
    }

    public Vector2 LocalToRoot(float x, float y)
    {
        return GRoot.inst.LocalToRoot(VectorHelper.ToVector2(x, y), GRoot.inst);
    }

    public Vector2 RootToLocal(float x, float y)
    {
        return GRoot.inst.RootToLocal(VectorHelper.ToVector2(x, y), GRoot.inst);
    }

    public Vector2 WorldToGRootLocal(float x, float y, float z)
    {
        // Unity screen y grows upward and FairyGUI global y grows downward, so y is flipped: on a
        // 1080-high screen, screen y 1000 becomes 80.
        Vector3 screenPos = Camera.main.WorldToScreenPoint(VectorHelper.ToVector3(x, y, z));
        screenPos.y = Screen.height - screenPos.y;
        return GRoot.inst.GlobalToLocal(screenPos);
    }

    public Vector3 GRootLocalToWorld(float x, float y)
    {
        Vector2 localPos = VectorHelper.ToVector2(x, y);
        // x and y are used as screen pixels with the same y flip; the point has z 0, which
        // ScreenToWorldPoint reads as zero distance from the camera.
        localPos.y = Screen.height - localPos.y;
        return Camera.main.ScreenToWorldPoint(localPos);
    }

    public int ScreenWidth()
    {
        return Screen.width;
    }

    public int ScreenHeight()
    {
        return Screen.height;
    }

    public void SetFUI3DObjectRotation(GameObject gameObject, float x, float y, float z)
    {
        gameObject.transform.localEulerAngles = VectorHelper.ToVector3(x, y, z);
    }

    public void SetFUI3DObjectPosition(GameObject gameObject, float x, float y, float z)
    {
        gameObject.transform.localPosition = VectorHelper.ToVector3(x, y, z);
    }

    public void SetFUI3DObjectScale(GameObject gameObject, float x, float y, float z)
    {
        // Multiplies the current scale instead of setting it: a scale of 2 with factor 0.5 becomes
        // 1.
        gameObject.transform.localScale = VectorHelper.ToVector3(gameObject.transform.localScale.x * x, gameObject.transform.localScale.y * y, gameObject.transform.localScale.z * z);
    }

    /// <summary>
    /// z is the target local z and tweenTime is the duration in seconds.
    /// </summary>
    public void TweenToPosition(GameObject gameObject, float z, float tweenTime)
    {
        // Only local z moves; x and y keep their values.
        gameObject.transform.DOLocalMoveZ(z, tweenTime).SetEase(Ease.InOutCubic);
    }

    /// <summary>
    /// Panels are cached by name and reused, and the package (added from FairyGUI/ when not loaded
    /// yet) and component share that name. Layer 5
    /// is Unity's built-in UI layer.
    /// </summary>
    public GComponent CreateUIToPanel(string panelName)
    {
        UIPanel uiPanel;
        // A cached panel is reactivated rather than rebuilt, so it keeps the UI state it had when
        // hidden.
        if (panelDict.TryGetValue(panelName, out uiPanel))
        {
            uiPanel.gameObject.SetActive(true);
            return uiPanel.ui;
        }

        // A package is added only when none is registered under this name and its _fui asset
        // exists under Resources; otherwise CreateUI uses whatever package already has the name.
        if (UIPackage.GetByName(panelName) == null && Resources.Load("FairyGUI/" + panelName + "_fui") != null)
            UIPackage.AddPackage("FairyGUI/" + panelName);
        uiPanel = new GameObject(panelName){layer = 5}.AddComponent<UIPanel>();
        uiPanel.packageName = panelName;
        uiPanel.componentName = panelName;
        uiPanel.fitScreen = FitScreen.FitSize;
        uiPanel.CreateUI();
        // The name is known to be absent here, because the lookup above failed.
        panelDict.Add(panelName, uiPanel);
        return uiPanel.ui;
    }

    public void HidePanel(string panelName, bool isRelease)
    {
        UIPanel panelObj;
        if (!panelDict.TryGetValue(panelName, out panelObj))
        {
            return;
        }

        // Releasing destroys the panel and drops it from the cache, so the next CreateUIToPanel
        // builds it again; otherwise it is only deactivated and later reactivated.
        if (isRelease)
        {
            GameObject.Destroy(panelObj.gameObject);
            panelDict.Remove(panelName);
        }
        else
        {
            panelObj.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The model is instantiated at the origin. It is parented to the named node only if the object
    /// has a ReferenceCollector holding that node, then its local position and rotation are zeroed.
    /// </summary>
    public void CreateModelToUIObject(GameObject gameObject, string gameModel, string node)
    {
        // The bundle is loaded before the lookup, in the same way the loaders do it.
        APP.ABResources.LoadBundle(AssetBundleHelper.StringToAB(StringHelper.GetSplitAB(gameModel)));
        GameObject memberObject = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(gameModel), StringHelper.StringToSplit(gameModel));

        if (memberObject == null)
        {
            Debug.LogError("FightMember.CreateModel: game_model:" + gameModel + " 为空");
            return;
        }

        GameObject member = UnityEngine.Object.Instantiate(memberObject, Vector3.zero, Quaternion.identity);
        ReferenceCollector rc;
        if (gameObject.TryGetComponent(out rc))
        {
            GameObject nodeGO = rc.Get<GameObject>(node);
            if (nodeGO == null)
            {
                Debug.LogWarning("FightMember.GetMemberChild " + node + " 为空");
                return;
            }
            member.transform.SetParent(nodeGO.transform);
        }
        member.transform.localPosition = Vector3.zero;
        member.transform.localRotation = Quaternion.identity;
    }

    public void RemoveModelFromUIObject(GameObject gameObject, string node)
    {
        ReferenceCollector rc;
        if (gameObject.TryGetComponent(out rc))
        {
            GameObject nodeGO = rc.Get<GameObject>(node);
            if (nodeGO == null)
            {
                Debug.LogWarning("FightMember.GetMemberChild " + node + " 为空");
                return;
            }
            // GetComponentsInChildren includes the node's own transform and every deeper
            // descendant, so the name check keeps the node itself; any descendant that shares the
            // node's name also survives.
            Transform[] children = nodeGO.transform.GetComponentsInChildren<Transform>();

            foreach (Transform child in children)
            {
                if (child.name != node)
                {
                    UnityEngine.Object.Destroy(child.gameObject);
                }
            }
        }
    }

    public void PlayUI3DObjectAnim(GameObject gObj, string animName, float restartTime = -1f)
    {
        var ani = gObj.GetComponent<Animator>();
        if (ani)
        {
            // -1 is the default and means no start time; any other value is passed as normalized
            // time on layer 0, so 0 restarts the clip from its start.
            if (restartTime == -1f)
            {
                ani.Play(animName);
            }
            else
            {
                ani.Play(animName, 0, restartTime);
            }
        }
    }

    /// <summary>
    /// Returns -1 for an empty list. Otherwise the scroll position is divided by item width plus
    /// gap (posY by item height plus line gap for a single column). For example, posX 190 with
    /// 100-wide items and a 25 gap gives 1.52, which rounds to 2.
    /// </summary>
    public int GetFirstChildInGList(GList list)
    {
        GObject currObj = list.GetChildAt(0);
        if (currObj == null)
        {
            return -1;
        }

        // Width alone is used for layouts other than the single row and single column, with posX
        // and no gap added.
        float itemsize = currObj.width;
        float pos = list.scrollPane.posX;
        if (list.layout == ListLayoutType.SingleColumn)
        {
            itemsize = currObj.height + list.lineGap;
            pos = list.scrollPane.posY;
        }
        else if (list.layout == ListLayoutType.SingleRow)
        {
            itemsize += list.columnGap;
        }
        // The decimal cast lets Math.Round round away from zero, so 2.5 gives 3 rather than the 2
        // of banker's rounding.
        return Convert.ToInt32(Math.Round((decimal)(pos / itemsize), 0, MidpointRounding.AwayFromZero));
    }

    public void ShowFps()
    {
        // The GameLoader object is looked up by name on each call instead of being cached.
        DebugGUI dg = GameObject.Find("GameLoader").GetComponent<DebugGUI>();
        dg.ShowFps();
    }

    public void HideFps()
    {
        DebugGUI dg = GameObject.Find("GameLoader").GetComponent<DebugGUI>();
        dg.HideFps();
    }

    public Vector3 ToVector3(float x,float y, float z)
    {
        return VectorHelper.ToVector3(x, y, z);
    }

    public Vector2 ToVector2(float x, float y)
    {
        return VectorHelper.ToVector2(x, y);
    }

    public void RigidbodyAddForce(GameObject obj,float x,float y,float z)
    {
        Rigidbody rb;
        // Nothing happens without a Rigidbody, and the force uses the default ForceMode.Force.
        if (obj.TryGetComponent(out rb))
        {
            rb.AddForce(VectorHelper.ToVector3(x, y, z));
        }
    }

    public void TweenDORotate(GameObject obj, float x, float y, float z, float tweenTime, int ease, string callbackName = "")
    {
        // The Lua function is registered under callbackName before the tween starts, even when the
        // name is empty; the completion handler calls it only for a non-empty name.
        APP.EventManager.AddLuaFunc(callbackName, APP.LuaState.GetFunction(callbackName, true));
        obj.transform.DORotate(VectorHelper.ToVector3(x, y, z), tweenTime).SetEase((Ease)ease).OnComplete(() => {
            if (callbackName != "")
            {
                APP.EventManager.CallLuaFunc(callbackName);
            }
        });
    }

    public void TweenCameraDOPosition(Vector3 move_pos,Vector3 move_rot,float move_time, string callbackName = "", string msg = "")
    {
        APP.EventManager.AddLuaFunc(callbackName, APP.LuaState.GetFunction(callbackName, true));
        // The camera's parent moves and rotates over the same time, not the camera itself; only
        // the move tween's completion calls back, passing msg.
        Camera.main.transform.parent.transform.DOMove(move_pos, move_time).SetEase(Ease.Linear).OnComplete(() => { APP.EventManager.CallLuaFunc(callbackName, msg); });
        Camera.main.transform.parent.transform.DORotate(move_rot, move_time).SetEase(Ease.Linear);
    }

    public Tween TweenDOValue(float endValue, float TweenTime)
    {
        // The getter and setter close over TweenValue, so reading that field gives the tween's
        // current value; with SetAutoKill(false) and Pause, the caller must start the returned
        // tween, and it survives completion so it can be replayed.
        var t = DOTween.To(() => { return TweenValue; }, (x) => { TweenValue = x; }, endValue, TweenTime).SetEase(Ease.Linear);
        t.SetAutoKill(false);
        t.Pause();
        return t;
    }

    public float GetVelocityMagnitude(GameObject obj)
    {
        Rigidbody rb;
        if (obj.TryGetComponent(out rb))
        {
            return rb.velocity.magnitude;
        }
        // -1 marks a missing Rigidbody, since a real velocity magnitude is never negative.
        return -1;
    }

    public void RenderBowlingTexture(GGraph gObj, GObject a, GObject b = null)
    {
        if (_renderImage == null)
        {
            _renderImage = new RenderBowlingImage(gObj);
        }
        _renderImage.SetBackground(a, b);
    }
}
