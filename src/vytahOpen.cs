/*
 * Eases the vytahLav and vytahPrav doors along world x each frame. While open is false they move
 * toward their start x; while open is true they move toward start plus newPos1/newPos2. Each
 * opening starts Queue, which closes them again. The right door moves at half the left door's
 * rate.
 */
using UnityEngine;
using System.Collections;
	
[System.Serializable]
public class vytahOpen : MonoBehaviour {
	public bool open;
	public Transform vytahLav;
	public Transform vytahPrav;
	private float oldPos1;
	private float oldPos2;
	public float newPos1;
	public float newPos2;
	public float speed;
	private bool queued;
	public void Start () 
	{
		// These starting x values are the closed targets, and the open targets are these values
		// plus the offsets.
		oldPos1 = vytahLav.position.x;
		oldPos2 = vytahPrav.position.x;
	}

public void Update () 
{
	Vector3 pravPos;
	Vector3 lavPos;
	if (open == false)
	{
		pravPos = vytahPrav.position;
		// Lerp with t = deltaTime*speed/2 covers that share of the remaining gap per frame, so the
		// door approaches its target without overshooting.
		pravPos.x = Mathf.Lerp(vytahPrav.position.x,oldPos2,Time.deltaTime*(speed/2));
		vytahPrav.position = pravPos;
		lavPos = vytahLav.position;
		lavPos.x = Mathf.Lerp(vytahLav.position.x,oldPos1,Time.deltaTime*speed);
		vytahLav.position = lavPos;
	}
	if (open == true)
	{
		pravPos = vytahPrav.position;
		pravPos.x = Mathf.Lerp(vytahPrav.position.x,oldPos2+newPos2,Time.deltaTime*(speed/2));
		vytahPrav.position = pravPos;
		lavPos = vytahLav.position;
		lavPos.x = Mathf.Lerp(vytahLav.position.x,oldPos1+newPos1,Time.deltaTime*speed);
		vytahLav.position = lavPos;
		// One Queue runs per opening and closes the doors 10 s after it began.
		if (!queued)
			StartCoroutine(Queue());
	}
}

public IEnumerator Queue()
{
	// queued stays true through the ten-second wait, so reopening during it neither restarts nor
	// extends the timer.
	queued = true;
	yield return new WaitForSeconds(10);
	open = false;
	queued = false;
}
}
