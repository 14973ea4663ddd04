/*
 * MakeAction starts QueueA, which closes the vytahOpen1 doors, hides the hide object, and then
 * loads the End scene.
 */
using UnityEngine;
using System.Collections;
	
[System.Serializable]
public class vytahClose : MonoBehaviour {
	public GameObject bg;
	public GameObject main;
	public GameObject hide;
	public GameObject elevator;
	public void MakeAction ()
	{
		StartCoroutine(QueueA());
	}

public IEnumerator QueueA () 
{
	elevator.gameObject.GetComponent<vytahOpen1>().open = false;
	// Both waits read realtimeSinceStartup, so they last three real seconds even if Time.timeScale
	// is 0.
	float pauseEndTime = Time.realtimeSinceStartup + 3;
	while (Time.realtimeSinceStartup < pauseEndTime)
	yield return 0;
	hide.GetComponent<ResizeToFit1>().Hide();
	float pauseEndTimeB = Time.realtimeSinceStartup + 3;
	while (Time.realtimeSinceStartup < pauseEndTimeB)
		yield return 0;
		// Time.timeScale is global and survives scene loads, so it is reset before the End scene
		// loads.
		Time.timeScale = 1;
		Application.LoadLevel("End");
}
}
