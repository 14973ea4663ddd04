/*
 * Slides a GUITexture three screens wide sideways. One scaled second after Start, the target
 * becomes 2000, and Hide sets it to -800. Update eases pos toward the target on real time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ResizeToFit1 : MonoBehaviour
    {
	private float timeAtLastFrame;
	private float timeAtCurrentFrame;
	private float deltaTime;
	public float pos;
	public float newPos;
	public float speed;

	public virtual void Hide () {
		newPos = -800f;
	}

	public virtual IEnumerator Start () {
		// WaitForSeconds follows Time.timeScale, unlike the real-time easing in Update.
		yield return new WaitForSeconds (1);
		newPos = 2000f;
	}

	public virtual void Update () {
		timeAtCurrentFrame = Time.realtimeSinceStartup;
		deltaTime = timeAtCurrentFrame - timeAtLastFrame;
		timeAtLastFrame = timeAtCurrentFrame;

		pos = Mathf.Lerp(pos, newPos, deltaTime * speed);
		// With a screen 800 wide, x is -1200 + pos and the width is 2400, so at pos 0 the texture
		// spans -1200 to 1200. The height gets 150 extra pixels.
		gameObject.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width / 2 * -3 + pos, (Screen.height + 150) / 2 * -1, Screen.width * 3, Screen.height + 150);
	}
}
