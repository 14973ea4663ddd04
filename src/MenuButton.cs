/*
 * Each frame this places the button's GUITexture using its parent MenuGroup. Y is the group
 * position plus the button's own pos, and x slants along y.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuButton : MonoBehaviour
    {
	public float pos;
	public float groupPos;
	public float offset;
	public float angle;

	public virtual void Update () {
		GUITexture texture = gameObject.GetComponent<GUITexture>();

		groupPos = transform.parent.gameObject.GetComponent<MenuGroup>().groupPos;
		angle = transform.parent.gameObject.GetComponent<MenuGroup>().angle;
		offset = transform.parent.gameObject.GetComponent<MenuGroup>().offset;

		Rect inset = texture.pixelInset;
		inset.y = groupPos + pos;
		// For example, groupPos 600, pos 20, angle 0.5 and offset 10 give y 620 and x 320.
		inset.x = inset.y * angle + offset;
		texture.pixelInset = inset;
	}
}
