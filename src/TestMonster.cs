/*
 * Monster with 100 HP. Each trigger from a collider tagged "PlayerBullet" costs 40 and plays
 * "<name>_hit". At 0 or below it deactivates, spawns a death effect 1 unit up that is destroyed
 * after 5 s, and schedules Reset after 3 s.
 */
using UnityEngine;

public class TestMonster : MonoBehaviour
{
    public GameObject DeadEff;
    private Animator animator;
    int HP = 100;
    // Start is called before the first frame update
    void Start()
    {
        animator = transform.GetComponent<Animator>();
    }

    private void OnTriggerEnter(Collider other)
    {
        string tag = other.tag;
        switch(tag)
        {
            case "PlayerBullet":
                Hurt();
                break;
        }
    }

    private void Reset()
    {
        HP = 100;
        this.gameObject.SetActive(true);
    }
    void Dead()
    {
        this.gameObject.SetActive(false);
        Destroy(Instantiate(DeadEff, transform.position + Vector3.up * 1f, transform.rotation), 5f);
        Invoke("Reset", 3);
    } 

    void Hurt()
    {
        // 100 → 60 → 20 → -20, so the third hit kills.
        HP -= 40;
        animator.Play(transform.name + "_hit");
        if (HP <= 0)
            Dead();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
