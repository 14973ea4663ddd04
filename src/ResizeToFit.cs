/*
 * Each frame this sizes the GUITexture to the whole screen, centred on its position.
 */
using System;
using UnityEngine;

[Serializable]
public class ResizeToFit : MonoBehaviour
    {
	public virtual void Update () {
		gameObject.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width / 2 * - 1, Screen.height / 2 * - 1, Screen.width, Screen.height);
	}
}
