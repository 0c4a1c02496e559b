/*
 * Gives a role a throttled shot and direct movement. FireBullet spawns the bullet prefab at
 * shootPoint and then blocks further shots for shootSpace seconds. SetMove clears the target and
 * moves the CharacterController on the ground plane.
 */
using UnityEngine;

public class RoleEvent : MonoBehaviour
{
    public GameObject Bulet;
    public Transform shootPoint;
    public Transform target;
    
    private ReferenceCollector roleReferenceCollector;
    private CharacterController character;
    private float WalkSpeed = 10; 
    private bool shooted;
    public float shootSpace = 2;
    private Animator animator;
     
    // Start is called before the first frame update
    void Start()
    {
        roleReferenceCollector = this.gameObject.GetComponent<ReferenceCollector>();
        character = this.gameObject.GetComponent<CharacterController>();
        animator = this.gameObject.GetComponent<Animator>();
        animator.Play("Walk");
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    public void FireBullet(int parm)
    {
        // No shot without an active target. Because SetMove clears target, moving stops firing
        // until SetTarget is called again.
        if (shooted || target == null ||!target.gameObject.activeSelf)
        {
            return;
        }
        shooted = true;
        Debug.Log("FireBullet");
        // Each bullet is destroyed 3 seconds after it spawns.
        Object.Destroy(Object.Instantiate(this.Bulet, shootPoint.position, shootPoint.rotation), 3);
        Invoke("ResetShooted", shootSpace);
    }

    public void SetTarget(Transform tar)
    {
        target = tar;
    }

    private void ResetShooted()
    {
        shooted = false;
    }

    public void SetMove(Vector2 dir)
    {
        target = null;
        // Input y maps to world Z. For example, (3,4) normalizes to (0.6,0.8), so the role moves
        // 10 units per second along (0.6,0,0.8).
        Vector3 move = new Vector3(dir.normalized.x, 0, dir.normalized.y);
        character.Move(move * Time.deltaTime * WalkSpeed);
    }
}
