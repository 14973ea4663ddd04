/*
 * Opens the doors of the vytah1 component on the linked vytah object.
 */
using UnityEngine;
	
[System.Serializable]
public class vytahCaller : MonoBehaviour {
	public Transform vytah;
	public void MakeAction () 
	{
		vytah.gameObject.GetComponent<vytah1>().open = true;
	}
}
