/*
 * Eases this object along local x toward its starting x while closed is true, or toward that start
 * plus openPoint when closed is false. Each frame covers a deltaTime*speed share of the gap: at
 * speed 10 with 0.02 s frames, t is 0.2, so it closes a fifth of the gap.
 */
using UnityEngine;
	
[System.Serializable]
public class sachtaCode : MonoBehaviour {
	public float speed = 10;
	public bool closed = true;
	public float oldPoint;
	public float point;
	public float openPoint;
	public void Start () 
	{
		oldPoint = transform.localPosition.x;
	}

public void Update () 
{
	if (closed == true)
	{
		point = oldPoint;
	}
	else
	{
		point = openPoint+oldPoint;
	}
	Vector3 localPos = transform.localPosition;
	localPos.x = Mathf.Lerp(transform.localPosition.x,point,Time.deltaTime*speed);
	transform.localPosition = localPos;
}
}
