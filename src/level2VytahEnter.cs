using System;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;
using UnityEngine;
[System.Serializable]
public class level2VytahEnter : MonoBehaviour{
	public float amount;
	public float speed;
	private bool can;
	
	public level2VytahEnter (){
		amount = 20f;
		speed = 2f;
	}
	
	/// <summary>
	/// Update stays idle until this coroutine sets can, half a second in.
	/// </summary>
	public virtual System.Collections.IEnumerator Start (){
		yield return new UnityEngine.WaitForSeconds(0.5f);
		can = true;
		yield break;
	}
	
	public virtual void Update (){
		if(can)
		{
			// Covers deltaTime*speed of the remaining gap per frame (about 3.3% at 60 fps, speed
			// 2), so it eases in without quite arriving.
			float y = UnityEngine.Mathf.Lerp(this.transform.position.y, amount, UnityEngine.Time.deltaTime * speed);
			Vector3 newPos = this.transform.position;
			newPos.y = y;
			this.transform.position = newPos;
		}
	}
	
	public virtual void Main (){
	}
	
}
