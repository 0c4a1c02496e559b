using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class TestMaterial : MonoBehaviour
{
    public Renderer renderer;
    // Start is called before the first frame update
    void Start()
    {
        // Reading .material creates an instance, so the flash below affects only this renderer.
        Debug.Log(renderer.material.shader);
        StartCoroutine(flash());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator flash()
    {   
        yield return new WaitForSeconds(3);
        // The Yoyo loop with a count of 2 raises _Fresnel to 1 and brings it back in 0.4 s in
        // total.
        renderer.material.DOFloat(1, "_Fresnel", 0.2f).SetLoops(2, LoopType.Yoyo);
    }
}
