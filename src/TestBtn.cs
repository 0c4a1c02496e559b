/*
 * Draws a 100-pixel square button with its top-left corner at the screen center; the click result
 * is ignored.
 */
using UnityEngine;

public class TestBtn : MonoBehaviour
{
    void OnGUI()
    {
        GUI.Button(new Rect(Screen.width / 2, Screen.height / 2, 100, 100), "开始");
    }
}
