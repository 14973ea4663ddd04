using System;
using UnityEngine;

[Serializable]
public class MenuButton1 : MonoBehaviour
    {
	public float pos;
	public float groupPos;
	public float offset;
	public float angle;

	/// <summary>
	/// Same layout as MenuButton but driven by the parent SettingsGroup; without that component on
	/// the parent the lookup gives null.
	/// </summary>
	public virtual void Update () {
		GUITexture texture = gameObject.GetComponent<GUITexture>();

		groupPos = transform.parent.gameObject.GetComponent<SettingsGroup>().groupPos;
		angle = transform.parent.gameObject.GetComponent<SettingsGroup>().angle;
		offset = transform.parent.gameObject.GetComponent<SettingsGroup>().offset;

		Rect inset = texture.pixelInset;
		inset.y = groupPos + pos;
		inset.x = inset.y * angle + offset;
		texture.pixelInset = inset;
	}
}
