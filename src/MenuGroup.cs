/*
 * Slides a button group by easing groupPos toward middlePos on real time, and MenuButton children
 * read that value. On Escape while unpaused, QueueA brings middlePos to 0 after one second. While
 * paused, UnPause sends it to -600, and half a second later Queue parks the group at 600 and
 * clears paused, so the next slide-in starts from 600. The stop flag locks Escape for one second
 * after a press, and gameOver triggers Over a single time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MenuGroup : MonoBehaviour
    {
	public float groupPos;
	public float middlePos;
	public float endPos;
	public bool changePos;
	public float speed;
	public float angle;
	public float offset;
	public bool paused;
	public bool gameOver;
	/// <summary>
	/// This flag makes Over run once, even though gameOver stays true on every later frame.
	/// </summary>
	bool didOver = false;
	public bool stop;
	private float timeAtLastFrame;
	private float timeAtCurrentFrame;
	private float deltaTime;

	public virtual void UnPause () {
		stop = true;
		middlePos = -600f;
		StartCoroutine_Auto(Queue());
		StartCoroutine_Auto(UnStop());
	}

	public virtual void Over () {
		stop = true;
		StartCoroutine_Auto(QueueA());
		paused = true;
	}

	public virtual void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) && !stop && !gameOver) {
			if (paused)
				UnPause();
			else {
				stop = true;
				StartCoroutine_Auto(QueueA());
				paused = true;
				StartCoroutine_Auto(UnStop());
			}
		}

		if (!didOver && gameOver) {
			Over();
			didOver = true;
		}

		timeAtCurrentFrame = Time.realtimeSinceStartup;
		deltaTime = timeAtCurrentFrame - timeAtLastFrame;
		timeAtLastFrame = timeAtCurrentFrame;
		// Because the time is real, the group keeps moving while Time.timeScale is 0.
		groupPos = Mathf.Lerp(groupPos, middlePos, deltaTime * speed);
	}

	public virtual IEnumerator UnStop () {
		float pauseEndTimeA = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < pauseEndTimeA)
			yield return 0;
		stop = false;
	}
	public virtual IEnumerator QueueA () {
		float pauseEndTimeB = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < pauseEndTimeB)
			yield return 0;
		middlePos = 0f;
	}

	public virtual IEnumerator Queue () {
		float pauseEndTimeC = Time.realtimeSinceStartup + 0.5f;
		while (Time.realtimeSinceStartup < pauseEndTimeC)
			yield return 0;
		// Setting groupPos along with middlePos jumps the group straight to 600 instead of easing
		// it there.
		middlePos = 600f;
		groupPos = 600f;
		paused = false;
	}
}
