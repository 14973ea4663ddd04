/*
 * Eases groupPos toward middlePos at rate speed, timed in real seconds so the motion keeps going
 * while Time.timeScale is 0. MenuButton1 children read groupPos, angle and offset from here.
 */
using System;
using UnityEngine;

[Serializable]
public class SettingsGroup : MonoBehaviour
    {
	public float groupPos;
	public float middlePos;
	public float speed;
	public float angle;
	public float offset;
	private float timeAtLastFrame;
	private float timeAtCurrentFrame;
	private float deltaTime;

	public virtual void Update () {
		timeAtCurrentFrame = Time.realtimeSinceStartup;
		deltaTime = timeAtCurrentFrame - timeAtLastFrame;
		timeAtLastFrame = timeAtCurrentFrame;
		groupPos = Mathf.Lerp(groupPos, middlePos, deltaTime * speed);
	}
}
