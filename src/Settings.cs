/*
 * On a click with settings false, this sets stop on the background and main group, which blocks
 * their Escape handling. It then sends the main group toward -600, and the settings group jumps to
 * 600 and eases to 0. The other branch reverses this: it clears stop, restarts the main group from
 * 600 toward 0, and sends settings toward -600.
 */
using System;
using UnityEngine;

[Serializable]
public class Settings : MonoBehaviour
    {
	public Transform main;
	public Transform sett;
	public Transform bg;
	bool settings = false;

	public virtual void OnMouseDown () {
		if (!settings) {
			bg.gameObject.GetComponent<MenuBG>().stop = true;
			main.gameObject.GetComponent<MenuGroup>().stop = true;
			main.gameObject.GetComponent<MenuGroup>().middlePos = -600f;
			sett.gameObject.GetComponent<SettingsGroup>().groupPos = 600f;
			sett.gameObject.GetComponent<SettingsGroup>().middlePos = 0f;
		}
		else {
			bg.gameObject.GetComponent<MenuBG>().stop = false;
			main.gameObject.GetComponent<MenuGroup>().stop = false;
			main.gameObject.GetComponent<MenuGroup>().middlePos = 0f;
			main.gameObject.GetComponent<MenuGroup>().groupPos = 600f;
			sett.gameObject.GetComponent<SettingsGroup>().middlePos = -600f;
			sett.gameObject.GetComponent<SettingsGroup>().groupPos = 600f;
		}
	}
}
