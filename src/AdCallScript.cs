/*
 * Five seconds after the scene starts, calls call_Vast3D on the assigned adManager, which must be
 * set.
 */
using UnityEngine;
using System.Collections;

public class AdCallScript : MonoBehaviour 
{
	public  CallAdManager       adManager;       
	   

    void Start()
    {
        StartCoroutine("waitTime");
    }

    IEnumerator waitTime()
    {
        yield return new WaitForSeconds(5);
        adManager.call_Vast3D();
    }
}
