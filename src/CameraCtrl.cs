/*
 * MonoBehaviour that drives the main camera. FixedUpdate eases the camera toward a target position
 * plus offsets, and toward fixed Euler angles. LateUpdate shakes the view by jittering the
 * viewport rect. Other methods switch URP renderers, post-processing and shadows, and expose a
 * background AudioSource. Following starts only after SetCameraMemberPos is given a non-zero
 * position. The shake flag is static, so one request affects every instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

using static UnityEngine.Rendering.Universal.UniversalAdditionalCameraData;
using UnityEngine.Rendering.Universal;


public class CameraCtrl : MonoBehaviour
{
	public GameObject member;
	private Vector3 memberStartMoveProjectorPos = Vector3.zero;
    private Quaternion memberStartMoveProjectorRot;

    private Vector3 memberPos = Vector3.zero;

	private float offsetX;
    private float offsetY;
    private float offsetZ;

	private float rotOffsetX;
	private float rotOffsetY;
	private float rotOffsetZ;

	private float camera_speed = 1f;

    /// <summary>
    /// Static, so ShakeCamera or outside code can start a shake. LateUpdate clears it when the
    /// shake ends.
    /// </summary>
    public static bool isshakeCamera;
    /// <summary>
    /// The first shake lasts 0.6 s. After it ends this is reset to 0.2 s, so later shakes are
    /// shorter.
    /// </summary>
    private float shakeTime = 0.6f;
    private float fps = 20f;
    private float frameTime = 0;
    private float shakeDelta = 0.01f;

    private Camera cam;
    private AudioSource backgroundAudioSource;
	private void Awake()
	{
        cam = Camera.main;
        // Uses an AudioSource under the main camera, or else adds one to this object's child named
        // "Camera". If that child is missing, Find returns null and the AddComponent call fails.
        backgroundAudioSource = cam.gameObject.GetComponentInChildren<AudioSource>();
		if (backgroundAudioSource == null)
        {
            backgroundAudioSource = this.transform.Find("Camera").gameObject.AddComponent<AudioSource>();
        }
    }

	
	public void InitSceneShadowProjector()
    {
    }

	public bool StopSceneShadowProjectorFollow()
    {
        return false;
    }

	public bool SceneShadowProjectorFollow()
	{
		return false;
	}

    public void OpenShadowProjector()
    {
        // Index 0 refers to the URP asset's renderer list; CloseShadowProjector switches to index
        // 1 and turns post-processing back on.
        cam.GetUniversalAdditionalCameraData().SetRenderer(0);
        cam.GetUniversalAdditionalCameraData().renderPostProcessing = false;
    }

    public void CloseShadowProjector()
    {
        cam.GetUniversalAdditionalCameraData().SetRenderer(1);
        cam.GetUniversalAdditionalCameraData().renderPostProcessing = true;
    }

    public AudioSource GetBackgroundAS()
    {
        if (this.backgroundAudioSource == null)
        {
            return null;
        }

        return this.backgroundAudioSource;
    }

	public void SetCameraMemberPos(Vector3 memberPos)
	{
        this.memberPos = memberPos;
	}
	public void SetCameraInitPos()
	{
        // Snaps straight to the follow target, with no easing.
        this.gameObject.transform.position = new Vector3(memberPos.x + offsetX, memberPos.y + offsetY, memberPos.z + offsetZ);
	}

    public void OpenShadow()
    {
        if (this.cam != null)
        {
            this.cam.GetUniversalAdditionalCameraData().renderShadows = true;
        }
    }

    public void CloseShadow()
    {
        if (this.cam != null)
        {
            this.cam.GetUniversalAdditionalCameraData().renderShadows = false;
        }
    }


    void FixedUpdate()
    {
        // Vector3.zero means no target, so a target exactly at the world origin is not followed.
        if (this.memberPos != Vector3.zero)
		{
            UpdatePosition();
		}
    }

    private void LateUpdate()
    {
        if (isshakeCamera && this.shakeTime > 0)
        {
            this.shakeTime -= Time.deltaTime;
            if (this.shakeTime <= 0)
            {
                // Restores the full viewport once the shake time runs out.
                cam.rect = new Rect(0, 0, 1, 1);
                isshakeCamera = false; 

                this.shakeTime = 0.2f;
                this.fps = 20f;
                this.frameTime = 0.02f;
                this.shakeDelta = 0.01f;
            }
            else
            {
                frameTime += Time.deltaTime;
                // At 20 fps the rect is re-jittered once frameTime passes 0.05 s, by a random
                // offset in [-0.01, 0.01] of the viewport on each axis.
                if (frameTime > 1.0 / fps)
                {
                    frameTime = 0;
                    cam.rect = new Rect(shakeDelta * (-1 + 2 * UnityEngine.Random.value), shakeDelta * (-1 + 2 * UnityEngine.Random.value), 1, 1);
                }
            }
        }
    }

    private void UpdatePosition()
    {
        var pos = this.gameObject.transform.position;
        var eulerAngles = this.gameObject.transform.eulerAngles;
        // The factor is deltaTime*speed, so with speed 1 and a 0.02 s step the camera covers 2% of
        // the remaining distance each step. It approaches the target without quite reaching it.
        this.gameObject.transform.position = Vector3.Lerp(pos, new Vector3(memberPos.x + offsetX, memberPos.y + offsetY, memberPos.z + offsetZ), Time.deltaTime * camera_speed);
        // The target rotation is absolute and is not relative to the member, so the camera eases
        // toward a fixed orientation.
        this.gameObject.transform.rotation = Quaternion.Lerp(Quaternion.Euler(eulerAngles), Quaternion.Euler(rotOffsetX, rotOffsetY, rotOffsetZ), Time.deltaTime * camera_speed);
    }

	public void SetCameraOffset(float offsetX, float offsetY, float offsetZ)
	{
        this.offsetX = offsetX;
        this.offsetY = offsetY;
        this.offsetZ = offsetZ;
	}

    public void SetCameraPos(float x, float y, float z)
    {
        this.gameObject.transform.position = new Vector3(x, y, z);
    }

    public void SetCameraEulerAngles(float offsetX, float offsetY, float offsetZ)
	{
        this.rotOffsetX = offsetX;
        this.rotOffsetY = offsetY;
        this.rotOffsetZ = offsetZ;
    }

	public Camera GetCamera()
	{
        return this.cam;
	}

	public void SetCameraSpeed( float speed)
	{
        this.camera_speed = speed;
	}

    public void ShakeCamera()
    {
        isshakeCamera = true;
    }
}
