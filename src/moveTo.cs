/*
 * Each frame, snaps this object's world position onto the point transform; rotation is not copied.
 */
using UnityEngine;
	
[System.Serializable]
public class moveTo : MonoBehaviour {
	public Transform point;
	public void Update () 
	{
		transform.position = point.position;
	}
}
