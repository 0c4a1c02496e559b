/*
 * Each frame, keeps the assigned target at a fixed offset along this object's own right, up and
 * forward axes, so it follows moves and turns.
 */
using UnityEngine;

public class Bulet : MonoBehaviour
{

    public Transform target;
    public float Speed = 5;
    public float offset_x = 5;
    public float offset_y = 5;
    public float offset_z = 5;
    // Update is called once per frame
    void Update()
    {
        // Nothing moves while no target is assigned.
        if (target)
        {
            Vector3 x = this.transform.right * offset_x;
            Vector3 y = this.transform.up * offset_y;
            Vector3 z = this.transform.forward * offset_z;

            target.position = this.transform.position + x + y + z;
        }
    }
}
