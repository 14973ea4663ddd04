/*
 * Each frame, eases the raw x component of paka's quaternion toward rotation. MakeAction sets that
 * target to -0.6 and destroys the laser object.
 */
using UnityEngine;
	
[System.Serializable]
public class pakaaCode : MonoBehaviour {
	public float rotation;
	public Transform paka;
	public bool action;
	public GameObject laser;
	public void Update () 
	{
		Quaternion pakaRotation = paka.rotation;
		pakaRotation.x = Mathf.Lerp(paka.rotation.x,rotation,Time.deltaTime*3);
		paka.rotation = pakaRotation;
	}

public void MakeAction()
{
	rotation = -0.6f;
	Destroy(laser);
}
}
