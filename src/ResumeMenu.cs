/*
 * Once gameOver is set, this passes it to MainGroup and MenuBG and hides MainGroup/Continue. The
 * stop flag makes that happen once.
 */
using System;
using UnityEngine;

[Serializable]
public class ResumeMenu : MonoBehaviour
    {
	public bool gameOver;
	bool stop = false;

	public virtual void Update () {
		if (gameOver && !stop) {
			GameObject.Find("MainGroup").GetComponent<MenuGroup>().gameOver = true;
			GameObject.Find("MenuBG").GetComponent<MenuBG>().gameOver = true;
			GameObject.Find ("MainGroup/Continue").active = false;
			stop = true;
		}
	}
}
