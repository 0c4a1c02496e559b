using UnityEngine;

public class TestCameraVisble : MonoBehaviour
{
    private bool isLook = false;
    private void Update()
    {
        // Viewport coordinates from 0 to 1 on both axes lie inside the camera's rectangle;
        // anything outside them, or behind the camera, counts as not seen.
        Vector3 worldToViewportPoint = Camera.main.WorldToViewportPoint(this.transform.position);
        if (worldToViewportPoint.x <0 || worldToViewportPoint.x>1 || worldToViewportPoint.y<0 ||worldToViewportPoint.y > 1 || worldToViewportPoint.z < 0)
        {
            isLook = false;
            Debug.Log("isLook " + isLook);
        }
        else
        {
            isLook = true;
            Debug.Log("isLook " + isLook);
        }
    }
}
