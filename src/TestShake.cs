using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class TestShake : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Shake());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator Shake()
    {
        yield return new WaitForSeconds(2);
        float duration = 2f;
        Vector3 strength = new Vector3(1,0,1);
        // The shake starts 2 s after Start and moves only on X and Z. Snapping keeps the offsets
        // on whole units.
        transform.DOShakePosition(duration, strength, vibrato: 10, snapping: true, fadeOut:true);
    }
}
