/*
 * Drives a rigidbody robot toward endPos, switching to middlePos whenever a linecast on mask is
 * blocked. Near the end it waits five seconds, then heads back to startPos and sets stop within
 * 0.2 of it, which ends all Update work. Each frame it also spins lightHouse, sizes cone to the
 * beam length and flags playerSeen when the beam hits a rigidbody tagged Player. DetectTarget runs
 * after LookAtTarget and GoToTarget, so the steering uses the target chosen on the previous frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class robot_explorer : MonoBehaviour
    {
	//cone scaling stuff
	public Transform cone;
	//move stuff
	public bool stop;
	public Vector3 startPos;
	public Vector3 middlePos;
	public Vector3 endPos;
	public float speed;
	public float damping;
	public float rotationSpeed;
	public Vector3 target;
	public bool getBack;
	public bool getBackQueue;
	//end
	//renderer stuff
	public Transform lightHouse;
	public bool playerSeen;
	//end

	//masks
	public LayerMask mask;
	public LayerMask mask2;
	public LayerMask mask3;
	/// <summary>
	/// This is true while a Queue waits.
	/// </summary>
	private bool queued;


	public virtual void OnGUI () {
		if (playerSeen)
			GUI.Label(new Rect(10, 20, 100, 20), "I have seen you, Player!");
		// The Reload button clears getBack and playerSeen, sending the robot toward endPos again.
		if (GUI.Button(new Rect(10, 30, 100, 30), "Reload")) {
			getBack = false;
			playerSeen = false;
		}
	}

	public virtual void Update () {
		if (!stop) {
			//renderer stuff
			Cone();
			LookAtTarget();
			GoToTarget();
			DetectTarget();
			DetectPlayer();
			//end
			// One Queue runs per wait at the end.
			if (getBackQueue && !queued)
				StartCoroutine_Auto(Queue());
		}
	}

	public virtual void Cone () {
		RaycastHit hit = new RaycastHit();
		float scaleChange, moveChange;
		if (Physics.Raycast(lightHouse.position, lightHouse.forward, out hit, 20, mask2)) {
				// A hit at 18.2 gives y scale 2, x and z scale 3.6, and a z offset of 15. The miss
				// values 2.2 and 16.5 match a hit at about the 20 range.
				scaleChange = hit.distance / 9.1f; //Line of sight
				moveChange = scaleChange * 7.5f;
		} else {
				scaleChange = 2.2f; //Line of sight
				moveChange = 16.5f;
		}
		Vector3 coneScale = cone.localScale;
		coneScale.y = scaleChange;
		cone.localScale = coneScale;
		coneScale = cone.localScale;
		coneScale.x = scaleChange * 1.8f;
		cone.localScale = coneScale;
		coneScale = cone.localScale;
		coneScale.z = scaleChange * 1.8f;
		cone.localScale = coneScale;
		Vector3 conePosition = cone.localPosition;
		conePosition.z = moveChange;
		cone.localPosition = conePosition;
	}

	public virtual void DetectPlayer () {
		// The rotation is per frame, not scaled by time, so the sweep rate depends on frame rate.
		lightHouse.Rotate (Vector3.up * rotationSpeed);
		RaycastHit hit = new RaycastHit();
		// Checking hit.rigidbody first avoids reading a tag when the hit collider has no
		// rigidbody.
		if (Physics.Raycast(lightHouse.position, lightHouse.forward, out hit, 25, mask3) && hit.rigidbody && hit.rigidbody.tag == "Player")
			playerSeen = true;
	}

	public virtual IEnumerator Queue () {
				queued = true;
				yield return new WaitForSeconds (5);
				getBack = true;
				getBackQueue = false;
				queued = false;
	}

	public virtual void DetectTarget () {
		if (getBack) {
			// A blocked linecast means there is no straight path, so the robot detours through
			// middlePos.
			if (Physics.Linecast(transform.position, startPos, mask)) {
				target = middlePos;
			}
			else {
				target = startPos;
			}
		}
		if (!getBack) {
			if (Physics.Linecast(transform.position, endPos, mask)) {
				target = middlePos;
			}
			else {
				target = endPos;
			}
		}
		// Waiting starts within 3 units of endPos, when the linecast on all layers is clear.
		if (Vector3.Distance(transform.position, endPos) <= 3 && !Physics.Linecast(transform.position, endPos) && !getBack)
			getBackQueue = true;
	}

	public virtual void GoToTarget () {
		if (!getBack) {
			if (!getBackQueue) {
				if (Vector3.Distance(transform.position, target) >= 3) {
					// The robot pushes by force until its speed passes 10, then sets its speed to
					// the remaining distance, for example 8 at 8 units away. Under 3 units it
					// stops pushing.
					if (rigidbody.velocity.magnitude <= 10)
						rigidbody.AddForce (transform.forward * speed);
					else
						rigidbody.velocity = transform.forward * Vector3.Distance(transform.position, target);
				}
			}
			else {
				// While waiting, the speed equals the distance to endPos and drops to zero within
				// 1 unit.
				if (Vector3.Distance(transform.position, endPos) >= 1)
					rigidbody.velocity = transform.forward * Vector3.Distance(transform.position, endPos);
				else
					rigidbody.velocity = transform.forward * 0f;
			}
		}
		if (getBack) {
			if (Vector3.Distance(transform.position, target) >= 3) {
				if (rigidbody.velocity.magnitude <= 10)
					rigidbody.AddForce (transform.forward * speed);
				else {
					if (Vector3.Distance(transform.position, target) >= 2)
						rigidbody.velocity = transform.forward * Vector3.Distance(transform.position, target);
					else
						rigidbody.velocity = transform.forward * 0f;
				}
			}
			if (Vector3.Distance(transform.position, startPos) <= 0.2f)
				stop = true;
		}
	}

	public virtual void LookAtTarget () {
		Quaternion rotation;
		// The robot does not turn while waiting at the end. On the way back it turns only when 3
		// or more units from target.
		if (!getBackQueue && !getBack) {
			rotation = Quaternion.LookRotation(target - transform.position);
			// The slerp uses scaled Time.deltaTime. With damping 2 at 60 fps, each frame closes
			// about 3.3% of the remaining angle.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		}
		if (getBack) {
			if (Vector3.Distance(transform.position, target) >= 3) {
				rotation = Quaternion.LookRotation(target - transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
		}
	}
}
