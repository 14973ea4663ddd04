/*
 * A click starts the background and main-group unpause slides. After one real second the
 * ResizeToFit1 overlay is told to hide, and after two more seconds the application quits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Quit : MonoBehaviour
    {
	public GameObject bg;
	public GameObject main;
	public GameObject hide;

	public virtual void OnMouseDown () {
		bg.GetComponent<MenuBG>().UnPauseB();
		main.GetComponent<MenuGroup>().UnPause();
		StartCoroutine_Auto(QueueA());
	}

	public virtual IEnumerator QueueA () {
		float pauseEndTimeA = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < pauseEndTimeA)
			yield return 0;
		// Hide only sets a new target, so the two-second wait gives the overlay time to ease
		// toward it.
		hide.GetComponent<ResizeToFit1>().Hide();
		float pauseEndTimeB = Time.realtimeSinceStartup + 2f;
		while (Time.realtimeSinceStartup < pauseEndTimeB)
			yield return 0;
		Application.Quit();
	}
}
