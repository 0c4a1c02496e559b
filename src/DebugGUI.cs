/*
 * Shows a frames-per-second readout on screen while it is switched on through ShowFps. Update
 * measures the rate, and OnGUI draws the last measured value.
 */
using UnityEngine;

public class DebugGUI : MonoBehaviour
{
    float m_FPS;
    float m_LastUpdateShowTime;
    float m_UpdateShowDeltaTime = 0.5f;
    int m_FrameUpdate;
    bool m_IsOpen;

    void Start()
    {
        // Asks for up to 120 frames per second once the component starts.
        Application.targetFrameRate = 120;
    }

    void Update()
    {
        if (m_IsOpen)
        {
            m_FrameUpdate++;
            // Frames are counted, and the rate is recomputed once at least 0.5 seconds of real
            // time have passed; 30 frames over 0.5 seconds gives 60.
            if (Time.realtimeSinceStartup - m_LastUpdateShowTime >= m_UpdateShowDeltaTime)
            {
                m_FPS = m_FrameUpdate / (Time.realtimeSinceStartup - m_LastUpdateShowTime);
                m_FrameUpdate = 0;
                m_LastUpdateShowTime = Time.realtimeSinceStartup;
            }
        }
    }

    void OnGUI()
    {
        if (m_IsOpen)
        {
            GUIStyle style = new GUIStyle();
            style.normal.background = null;    //这是设置背景填充的  
            style.normal.textColor = Color.red;   //设置字体颜色的  
            style.fontSize = 40;       //当然，这是字体大小  
            // Drawn at the top edge, 40 pixels right of the screen center, in red 40-point text.
            GUI.Label(new Rect(Screen.width / 2 + 40, 0, 200, 200), "FPS: " + m_FPS, style);//在指定位置 显示文本 内容为 FPS  
        }
    }

    public void HideFps()
    {
        m_IsOpen = false;
    }

    public void ShowFps()
    {
        m_IsOpen = true;
    }
}
