/*
 * Opens the linked elevator's vytahOpen1 doors, then destroys this game object.
 */
using UnityEngine;
	
[System.Serializable]
public class ai : MonoBehaviour {
	public Transform elevator;
	public void MakeAction () 
	{
		elevator.gameObject.GetComponent<vytahOpen1>().open = true;
		Destroy(gameObject);
	}
}
