using UnityEngine;
using LuaInterface;

public class TestCase : MonoBehaviour {
    public Transform target;
    public float offsetx;
    public float offsetz;
    // Use this for initialization
    void Start () {
    }
    
    // Update is called once per frame
    void Update () {
        if(target)
        {
            // The offsets follow this object's own right and forward axes, so the target turns
            // with it. Height comes only from this object's position.
            target.position = this.transform.position + this.transform.right * offsetx + this.transform.forward * offsetz;
        }
    }
}
