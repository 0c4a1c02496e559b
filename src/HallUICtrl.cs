/*
 * Runs the hall's 3D map. InitSandbox loads sandbox map prefabs into a row and captures the main
 * camera, which every raycast and camera move needs first. When a press is released, a raycast
 * checks for the boat, which starts a DOTween sequence that moves the camera and boat to the other
 * day or night side, hides hall UI on the way and reports the new side to Lua. It then checks for
 * a Sandbox-tagged object, which reports its name to Lua and moves the boat aside. switchBoat and
 * switchSandbox block repeat picks until the sequence ends or SetSandboxCanTouch(true) is called.
 */
using UnityEngine;
using DG.Tweening;
using FairyGUI;
using System.Collections.Generic;

public class HallUICtrl : MonoBehaviour
{

    public GameObject mapList;

    /// <summary>
    /// Boat values are local X positions: each side has a dock position and an out position it
    /// passes through during a switch, and the day side also has a position used when a sandbox is
    /// picked.
    /// </summary>
    private float boatDayTimePos = -22.26f;
    private float boatDayTimeOutPos = -28.6f;
    private float boatDayTimeOutPosSelect = -18f;
    private float boatNightPos = 3.88f;
    private float boatNightOutPos = 6.82f;
    private Vector3 camNightPos = VectorHelper.ToVector3(13.1f, 4.76f, -11.37f);
    private Vector3 camNightBoatPos = VectorHelper.ToVector3(14.1f, 0.6718748f, -4.417007f);
    private Vector3 camDayTimeBoatPos = VectorHelper.ToVector3(-11.98158f, 0.6718748f, -4.417007f);
    private Vector3 camDayTimePos = VectorHelper.ToVector3(-13.2f, 4.76f, -11.37f);

    /// <summary>
    /// FairyGUI paths hidden while the boat switch runs and shown again when the camera arrives;
    /// each path must resolve, since the lookup result is used directly.
    /// </summary>
    private string[] hideUIList = 
    {
        "hall.hall_top_navigation_bar",
        "hall.bag_btn",
        "hall.equip_btn",
        "hall.map_btn",
        "hall.dower_btn",
        "hall.setting_btn",
        "hall.content_list.hall_map.title",
        "hall.content_list.hall_map.pass_reward_btn",
        "hall.content_list.hall_map.skill_suit_btn",
        "hall.content_list.hall_map.start",
        "hall.content_list.hall_map.back_btn"
    };

    //亮色相关
    private float lightX = -24.73f;
    /// <summary>
    /// Map i sits at (lightX, mapY, firstZ + i * offsetZ).
    /// </summary>
    private float mapY = 7.75f;
    //暗色相关
    private float darkX = 1.63f;  
    private float firstZ = -2.05f;
    private float offsetZ = 13;


    private Ray ray;
    private RaycastHit hit;
    /// <summary>
    /// Keyed by the given path with "1" appended, while the list holds maps in load order.
    /// </summary>
    private Dictionary<string, GameObject> lightMapDict = new Dictionary<string, GameObject>();
    private List<GameObject> lightMapList = new List<GameObject>();
    private Vector3 touchPos;
    private bool mapMain = true;
    private bool switchSandbox = true;

    private BoatType myBoat = BoatType.DayTime;
    private bool switchBoat = false;

    private Sequence sequence;

    private Camera cam;

    /// <summary>
    /// true re-enables sandbox picks and sends the boat back to its dock on the current side; false
    /// only blocks picks.
    /// </summary>
    public void SetSandboxCanTouch(bool isSwitch)
    {
        switchSandbox = isSwitch;
        if (isSwitch)
        {
            BoatBack();
        }
    }

    public void SetSandboxCanTouch(string boxName, bool canTouch)
    {
        // boxName must be the path as passed to InitSandbox, because the key adds the same "1"
        // suffix.
        lightMapDict[boxName + "1"].GetComponentInChildren<BoxCollider>().enabled = canTouch;
    }

    public GameObject GetSandbox(int index)
    {
        // Indices count only maps that loaded, so a skipped path shifts every later index down by
        // one.
        return lightMapList[index];
    }

    private void InitSandboxEnumerator(string[] map_path_list)
    {
        int i = 0;
        foreach (var item in map_path_list)
        {
            string map_path = item + "1";
            GameObject map = GameObjectHelper.GetObjectInABPaths(StringHelper.GetSplitAB(map_path), StringHelper.StringToSplit(map_path));
            if (map == null)
            {
                Debug.LogError("FightManager InitSandbox-light_path_list:obj " + map_path + " 为空");
                continue;
            }
            GameObject obj = Instantiate(map, mapList.transform);
            obj.name = StringHelper.StringToSplit(map_path)[StringHelper.StringToSplit(map_path).Length - 1];
            obj.transform.localPosition = VectorHelper.ToVector3(lightX, mapY, firstZ + i * offsetZ);
            lightMapDict.Add(map_path, obj);
            lightMapList.Add(obj);
            // i advances only for loaded maps. The third loaded map therefore sits at Z = -2.05 +
            // 2 * 13 = 23.95, even if an earlier path failed.
            i++;      
        }
    }

    public void InitSandbox(string[] map_path_list)
    {
        // Until this runs cam is null, so the ray methods return early and InitSandboxCamPos would
        // fail.
        cam = Camera.main;
        InitSandboxEnumerator(map_path_list);
    }

    public void InitSandboxCamPos()
    {
        APP.FightManager.SetCameraMemberPos(Vector3.zero);
        // The camera rig, meaning the camera's parent, is put at the day-side pose whatever the
        // current boat side is.
        cam.transform.parent.transform.localPosition = camDayTimePos;
        cam.transform.parent.transform.localEulerAngles = VectorHelper.ToVector3(19.99f, 0, 0);
        cam.fieldOfView = 30f;
        cam.nearClipPlane = 0.01f;
    }

    public void SetUIObjToGRoot()
    {
        if (gameObject.transform.parent == null)
        {
            // Runs once, 0.1 seconds later. The this.gameObject check skips reparenting if this
            // object was destroyed in the meantime.
            Timers.inst.Add(0.1f, 1, (msg)=> 
            {
                if (this.gameObject)
                {
                    GameObject skill3DLoader = GRoot.inst.GetChild("hall").asCom.GetChild("content_list").asCom.GetChild("hall_map").asCom.GetChild("map").asLoader3D.displayObject.gameObject;
                    if (skill3DLoader)
                    {
                        this.gameObject.transform.SetParent(skill3DLoader.transform);
                    }
                }
            });
        }
    }

    void Update()
    {
        if (mapMain)
        {
            if (Define.IsEditorMode || Define.IsWinPc)
            {
                if (Input.GetMouseButtonUp(0))
                {
                    // A release over any FairyGUI object other than the 3D loader is ignored, so
                    // clicks on hall UI don't also pick map objects.
                    if (Stage.inst.touchTarget != null && Stage.inst.touchTarget.gameObject.name != "GLoader3D")
                    {
                        return;
                    }
                    touchPos = Input.mousePosition;
                    // The boat is tested before the sandbox; only the boat's raycast stores into the
                    // shared hit field that its crossing reads.
                    BoatRay(touchPos);
                    if (switchSandbox)
                    {
                        SandboxRay(touchPos);
                    }
                }
            }
            else
            {
                // Only the first touch is read, and only on its Ended phase.
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        if (Stage.inst.touchTarget != null && Stage.inst.touchTarget.gameObject.name != "GLoader3D")
                        {
                            return;
                        }
                        touchPos = Input.GetTouch(0).position;
                        BoatRay(touchPos);
                        if (switchSandbox)
                        {
                            SandboxRay(touchPos);
                        }
                    }
                }
            }
        }
    }

    public void SetMapMain(bool isMap)
    {
        mapMain = isMap;
    }

    public int GetMapDayOrNight()
    {
        // 0 means day and 1 means night.
        if (myBoat.Equals(BoatType.DayTime)) 
        {
            return 0;
        }
        return 1;
    }

    private void BoatRay(Vector3 pos)
    {
        // switchBoat stays true until the last tween of the sequence completes, so taps during the
        // switch start nothing.
        if (!switchBoat)
        {
            if (cam == null)
            {
                return;
            }
            ray = cam.ScreenPointToRay(pos);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject.name == "Boat")
                {
                    switchBoat = true;
                    // A night boat heads for the day side, and its colour tweens from 0.7 to 0. A
                    // day boat heads for the night side: its colour goes from 0 to 0.7 and it
                    // turns to 180 degrees.
                    if (myBoat.Equals(BoatType.Night))
                    {
                        hit.collider.GetComponentInChildren<Renderer>().material.SetFloat("boat_color", 0.7f);
                        BoatMove(camNightBoatPos, camDayTimeBoatPos, boatDayTimePos, camDayTimePos, boatDayTimeOutPos, 0, 0);
                    }
                    else
                    {
                        hit.collider.GetComponentInChildren<Renderer>().material.SetFloat("boat_color", 0f);
                        BoatMove(camDayTimeBoatPos, camNightBoatPos, boatNightPos, camNightPos, boatNightOutPos, 180, 0.7f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Parameters carry the source/destination positions for whichever direction was chosen.
    /// </summary>
    private void BoatMove(Vector3 camFromBoatPos, Vector3 camToBoatPos, float boatDockPos, Vector3 camToPos, float boatOutPos, float rot, float boatColor)
    {
        // The sequence lasts 0.5 + 1.63 + 1 + 1 = 4.13 s, because the 1 s boat move joined to the
        // 0.5 s camera step outlasts it. The callbacks read the hit field when they run, and it
        // still holds the boat only because switchBoat keeps BoatRay from raycasting again until
        // the end.
        foreach (var item in hideUIList)
        {
            GRoot.inst.GetChildByPath(item).visible = false;
        }

        sequence = DOTween.Sequence();
        sequence
        .Append(cam.transform.parent.DOLocalMove(camFromBoatPos, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
        {
            hit.collider.GetComponent<Animator>().Play("Walk");
        }))
        .Append(cam.transform.parent.DOLocalMove(camToBoatPos, 1.63f).SetEase(Ease.InOutCubic))
        .Join(hit.collider.transform.DOLocalMoveX(boatDockPos, 1.63f).SetEase(Ease.InOutCubic).OnComplete(() =>
        {
            hit.collider.GetComponent<Animator>().Play("Idle");
        }))
        .Join(hit.collider.GetComponentInChildren<Renderer>().material.DOFloat(boatColor, "boat_color", 1.63f))
        .Append(cam.transform.parent.DOLocalMove(camToPos, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
        {
            foreach (var item in hideUIList)
            {
                GRoot.inst.GetChildByPath(item).visible = true;
            }
            // The side flips when the camera arrives, before the boat has returned to its dock.
            myBoat = myBoat.Equals(BoatType.Night) ? BoatType.DayTime : BoatType.Night;
            APP.EventManager.CallLuaFunc("callback_ui_boat_switch", myBoat.ToString());
        }))
        .Join(hit.collider.transform.DOLocalMoveX(boatOutPos, 1f).SetEase(Ease.Linear).OnComplete(() =>
        {
            hit.collider.transform.localEulerAngles = VectorHelper.ToVector3(0, rot, 0);
        }))
        .Append(hit.collider.transform.DOLocalMoveX(boatDockPos, 1f).SetEase(Ease.Linear).OnComplete(() =>
        {
            switchBoat = false;
        }));
    }

    /// <summary>
    /// Uses its own local hit, so a sandbox pick never replaces the boat held in the field.
    /// </summary>
    private void SandboxRay(Vector3 pos)
    {
        if (cam == null)
        {
            return;
        }
        ray = cam.ScreenPointToRay(pos);
        if (Physics.Raycast(ray, out RaycastHit hit))
        {
            if (hit.collider.gameObject.tag == "Sandbox")
            {
                // Further sandbox picks stay blocked until SetSandboxCanTouch(true) is called.
                switchSandbox = false;
                APP.EventManager.CallLuaFunc("callback_ui_out_in", hit.collider.gameObject.name);
                if (myBoat.Equals(BoatType.Night))
                {
                    boat.GetComponent<Animator>().Play("Walk");
                    boat.transform.DOLocalMoveX(boatNightOutPos, 1f).SetEase(Ease.InOutCubic).OnComplete(() => 
                    {
                        boat.GetComponent<Animator>().Play("Idle");
                    });
                }
                else
                {
                    boat.GetComponent<Animator>().Play("Walk");
                    boat.transform.DOLocalMoveX(boatDayTimeOutPosSelect, 1f).SetEase(Ease.InOutCubic).OnComplete(() => 
                    {
                        boat.GetComponent<Animator>().Play("Idle");
                    });
                }
            }
        }
    }

    /// <summary>
    /// Sends the inspector-assigned boat to the dock of the side myBoat names.
    /// </summary>
    private void BoatBack()
    {
        if (myBoat.Equals(BoatType.Night))
        {
            boat.GetComponent<Animator>().Play("Walk");
            boat.transform.DOLocalMoveX(boatNightPos, 1f).SetEase(Ease.InOutCubic).OnComplete(() =>
            {
                boat.GetComponent<Animator>().Play("Idle");
            });
        }
        else
        {
            boat.GetComponent<Animator>().Play("Walk");
            boat.transform.DOLocalMoveX(boatDayTimePos, 1f).SetEase(Ease.InOutCubic).OnComplete(() =>
            {
                boat.GetComponent<Animator>().Play("Idle");
            });
        }
    }

    /// <summary>
    /// Assigned from outside; SandboxRay and BoatBack move this object, while BoatMove moves
    /// whatever collider the ray hit.
    /// </summary>
    public GameObject boat;
}
