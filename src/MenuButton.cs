using System;
using UnityEngine;

[Serializable]
public class MenuButton : MonoBehaviour
    {
	public float pos;
	public float groupPos;
	public float offset;
	public float angle;

	/// <summary>
	/// Follows the parent MenuGroup each frame: y = groupPos + pos, then x = y*angle + offset, so
	/// buttons slide on a slanted line; y 100, angle 0.5, offset 20 gives x 70.
	/// </summary>
	public virtual void Update () {
		GUITexture E = (GUITexture) gameObject.GetComponent (typeof(GUITexture));

		groupPos = (((transform.parent.gameObject.GetComponent (typeof(MenuGroup))) as MenuGroup)).groupPos;
		angle = (((transform.parent.gameObject.GetComponent (typeof(MenuGroup))) as MenuGroup)).angle;
		offset = (((transform.parent.gameObject.GetComponent (typeof(MenuGroup))) as MenuGroup)).offset;

		float tempVar_j = groupPos + pos;
		Rect tempVar_k = E.pixelInset;
		float tempVar_l;
		tempVar_k.y = tempVar_l = tempVar_j;
		E.pixelInset = tempVar_k;

		tempVar_l = E.pixelInset.y * angle + offset;
		Rect tempVar_m = E.pixelInset;
		tempVar_m.x = tempVar_l;
		E.pixelInset = tempVar_m;
	}
}
