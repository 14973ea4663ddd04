/*
 * Each frame, follows the help transform and eases its own rotation toward the target quaternion.
 * After MakeAction changes that target and sets vytahMove, the vytah transform's height eases
 * toward amount, and Level2 loads five seconds later.
 */
using UnityEngine;
using System.Collections;
	
[System.Serializable]
public class pakaCode : MonoBehaviour {
	public Transform paka;
	public Transform vytah;
	public bool vytahMove;
	public float speed = 10;
	public Transform help;
	public Quaternion rotation = new Quaternion(0.7f,0,-0.7f,0);
	public float amount = 20;
	private bool canLoad;
	public void Update () 
	{
		
		transform.rotation = Quaternion.Lerp(transform.rotation,rotation,Time.deltaTime*3);
		print(transform.rotation);
		transform.position = help.position;
		if (vytahMove == true)
		{
			// While vytahMove stays true, a new WaitForLoad starts every frame; the first to
			// finish sets canLoad.
			StartCoroutine(WaitForLoad());
			Vector3 vytahPos = vytah.position;
			// Lerp with t = deltaTime*speed covers that share of the remaining height gap per
			// frame, so the height approaches amount without overshooting.
			vytahPos.y = Mathf.Lerp(vytah.position.y,amount,Time.deltaTime*speed);
			vytah.position = vytahPos;
		}
		if (canLoad == true)
			Application.LoadLevel("Level2");
	}

public IEnumerator WaitForLoad()
{
	yield return new WaitForSeconds(5);
	canLoad = true;
}

public void MakeAction()
{
	rotation = new Quaternion(0.5f,0.5f,-0.5f,-0.5f);
	vytahMove = true;
}
}
