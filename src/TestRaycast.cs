/*
 * On each left mouse press, casts a ray from the main camera through the cursor, up to 200 units,
 * against only the "Friend" layer, and logs the hit object's name and point.
 */
using UnityEngine;

public class TestRaycast : MonoBehaviour
{
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            print("按下鼠标");
            RaycastHit hit;
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 200, LayerMask.GetMask("Friend")))
            {
                GameObject hitObject = hit.collider.gameObject;
                Vector3 point = hit.point;
                Debug.Log("click object name is " + hitObject.name + " , hit point " + point.ToString());
            }
        }
    }
}
