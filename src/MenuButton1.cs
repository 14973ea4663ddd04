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
	/// the parent the cast gives null.
	/// </summary>
	public virtual void Update () {
		GUITexture E = (GUITexture) gameObject.GetComponent (typeof(GUITexture));

		groupPos = (((transform.parent.gameObject.GetComponent (typeof(SettingsGroup))) as SettingsGroup)).groupPos;
		angle = (((transform.parent.gameObject.GetComponent (typeof(SettingsGroup))) as SettingsGroup)).angle;
		offset = (((transform.parent.gameObject.GetComponent (typeof(SettingsGroup))) as SettingsGroup)).offset;

		float tempVar_bx = groupPos + pos;
		Rect tempVar_by = E.pixelInset;
		float tempVar_bz;
		tempVar_by.y = tempVar_bz = tempVar_bx;
		E.pixelInset = tempVar_by;

		tempVar_bz = E.pixelInset.y * angle + offset;
		Rect tempVar_cf = E.pixelInset;
		tempVar_cf.x = tempVar_bz;
		E.pixelInset = tempVar_cf;
	}
}
