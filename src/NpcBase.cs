/*
 * Drives a StateSystem. Start enters "idle", and a coroutine switches to "attack" three seconds
 * later. Update logs the current state name and ticks the state each frame.
 */
using System.Collections;
using UnityEngine;

public class NpcBase : MonoBehaviour
{

    public StateSystem stateSystem;
    private void Start()
    {
        stateSystem = new StateSystem();
        stateSystem.Init();
        stateSystem.SwitchState("idle");
        StartCoroutine(SwitchState());
    }
	public void Update()
	{
        if (stateSystem != null)
        {
            Debug.Log(stateSystem.CurrState.StateName);
            stateSystem.CurrState.OnTick();
        }
            

    }

    IEnumerator SwitchState() 
    {
        Debug.LogError("进入携程");
        yield return new WaitForSeconds(3);
       stateSystem.SwitchState("attack");
    }
   
}
