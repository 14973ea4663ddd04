using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class level2VytahEnter : MonoBehaviour{
	public float amount;
	public float speed;
	private bool canMove;
	
	public level2VytahEnter (){
		amount = 20f;
		speed = 2f;
	}
	
	/// <summary>
	/// Update stays idle until this coroutine sets canMove, half a second in.
	/// </summary>
	public virtual IEnumerator Start (){
		yield return new WaitForSeconds(0.5f);
		canMove = true;
	}
	
	public virtual void Update (){
		if(canMove)
		{
			// Covers deltaTime*speed of the remaining gap per frame (about 3.3% at 60 fps, speed
			// 2), so it eases in without quite arriving.
			float y = Mathf.Lerp(transform.position.y, amount, Time.deltaTime * speed);
			Vector3 newPos = transform.position;
			newPos.y = y;
			transform.position = newPos;
		}
	}
	
}
