/*
 * MakeAction starts QueueA, which closes the vytah1 doors, waits one real second, and hides the
 * hide object via ResizeToFit1. It then waits four more seconds before loading Level3.
 */
using UnityEngine;
using System.Collections;
	
[System.Serializable]
public class vytahClose05 : MonoBehaviour {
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
	elevator.gameObject.GetComponent<vytah1>().open = false;
	float pauseEndTime = Time.realtimeSinceStartup + 1;
	while (Time.realtimeSinceStartup < pauseEndTime)
	yield return 0;
	hide.GetComponent<ResizeToFit1>().Hide();
	// Both waits use realtimeSinceStartup, so they are unaffected by Time.timeScale.
	float pauseEndTimeB = Time.realtimeSinceStartup + 4;
	while (Time.realtimeSinceStartup < pauseEndTimeB)
		yield return 0;
		// Time.timeScale is global and persists across loads, so it is set back to 1 before Level3
		// starts.
		Time.timeScale = 1;
		Application.LoadLevel("Level3");
}
}
