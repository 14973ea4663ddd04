/*
 * A click returns from settings. The main group restarts at 600 and eases to 0, and the settings
 * group eases toward -600. Half a second later the settings group is parked at 600, ready for the
 * next entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SettingsBack : MonoBehaviour
    {
	public Transform main;
	public Transform sett;
	public Transform bg;

	public virtual void OnMouseDown () {
		StartCoroutine_Auto(QueueA());
		// These stop flags clear at once, while the coroutine is still running, so Escape works
		// again during the slide back.
		bg.gameObject.GetComponent<MenuBG>().stop = false;
		main.gameObject.GetComponent<MenuGroup>().stop = false;
	}
	public virtual IEnumerator QueueA () {
		main.gameObject.GetComponent<MenuGroup>().middlePos = 0f;
		main.gameObject.GetComponent<MenuGroup>().groupPos = 600f;
		sett.gameObject.GetComponent<SettingsGroup>().middlePos = -600f;
		yield return new WaitForSeconds (0.5f);
		sett.gameObject.GetComponent<SettingsGroup>().middlePos = 600f;
		sett.gameObject.GetComponent<SettingsGroup>().groupPos = 600f;
	}
}
