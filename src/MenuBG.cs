/*
 * Drives the pause background. Escape toggles pausing, and the stop flag blocks further presses
 * until UnStop clears it one real second later. Every wait counts Time.realtimeSinceStartup rather
 * than using WaitForSeconds, so the waits still finish after QueueB sets Time.timeScale to 0.
 * Update eases the object's x toward pos each frame. QueueA moves pos to 1 and QueueB moves it to
 * 0.5, then QueueB freezes time and frees the cursor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MenuBG : MonoBehaviour
    {
	/// <summary>
	/// Frame timing is kept by hand from real time because Time.deltaTime follows Time.timeScale,
	/// which this class drives to 0.
	/// </summary>
	private float timeAtLastFrame;
	private float timeAtCurrentFrame;
	private float deltaTime;
	public GameObject cursor;
	public bool paused;
	public bool gameOver;
	public bool stop;
	public float pos;

	/// <summary>
	/// Unlike UnPause, this starts no UnStop, so stop stays true and Escape stays ignored unless
	/// something else clears it.
	/// </summary>
	public virtual void Over () {
		stop = true;
		StartCoroutine_Auto(QueueA());
		paused = true;
	}

	public virtual void Start () {
		Screen.lockCursor = true;
		Screen.showCursor = false;
		cursor.GetComponent<GUITexture>().enabled = false;
	}

	public virtual void UnPause () {
		stop = true;
		StartCoroutine_Auto(QueueA());
		StartCoroutine_Auto(UnStop());
		paused = false;
		Time.timeScale = 1f;
		cursor.GetComponent<GUITexture>().enabled = false;
		Screen.lockCursor = true;
	}

	/// <summary>
	/// Runs the same slide-out as UnPause but leaves the time scale, the cursor and the lock
	/// untouched; Quit calls it.
	/// </summary>
	public virtual void UnPauseB () {
		stop = true;
		StartCoroutine_Auto(QueueA());
		StartCoroutine_Auto(UnStop());
		paused = false;
	}

	public virtual void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) && !stop && !gameOver) {
			if (paused)
				UnPause();
			else {
				stop = true;
				StartCoroutine_Auto(QueueB());
				StartCoroutine_Auto(UnStop());
				paused = true;
			}
		}

		timeAtCurrentFrame = Time.realtimeSinceStartup;
		deltaTime = timeAtCurrentFrame - timeAtLastFrame;
		timeAtLastFrame = timeAtCurrentFrame;

		// This block runs every frame while gameOver is set, so it starts a new QueueB each frame.
		// The time scale decays at real-time rate 1.5: at 60 fps each frame removes about 2.5% of
		// it.
		if (gameOver) {
			Screen.lockCursor = false;
			stop = true;
			StartCoroutine_Auto(QueueB());
			paused = true;
			Time.timeScale = Mathf.Lerp(Time.timeScale, 0, deltaTime*1.5f);
			cursor.GetComponent<GUITexture>().enabled = true;
		}

		Vector3 position = transform.position;
		// Mathf.Lerp clamps t to 0..1, so a frame longer than 0.2 s lands exactly on pos. The
		// first frame counts from startup, because timeAtLastFrame starts at 0, so it snaps there.
		position.x = Mathf.Lerp(transform.position.x, pos, deltaTime*5);
		transform.position = position;
	}

	public virtual IEnumerator UnStop () {
		float pauseEndTimeA = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < pauseEndTimeA)
			yield return 0;
		stop = false;
	}

	public virtual IEnumerator QueueA () {
		float pauseEndTimeB = Time.realtimeSinceStartup + 0.5f;
		while (Time.realtimeSinceStartup < pauseEndTimeB)
			yield return 0;
		pos = 1f;
	}
	/// <summary>
	/// Waits 0.5 s before moving pos to 0.5, then waits 1 s more before pausing and showing the
	/// cursor, 1.5 real seconds in all.
	/// </summary>
	public virtual IEnumerator QueueB () {
		float pauseEndTimeC = Time.realtimeSinceStartup + 0.5f;
		while (Time.realtimeSinceStartup < pauseEndTimeC)
			yield return 0;
		pos = 0.5f;
		float pauseEndTimeD = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < pauseEndTimeD)
			yield return 0;
		Time.timeScale = 0f;
		cursor.GetComponent<GUITexture>().enabled = true;
		Screen.lockCursor = false;
	}
}
