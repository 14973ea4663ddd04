/*
 * Sweeps this object's local z rotation back and forth and sizes cone to the length of a ray cast
 * backward from glass. When a ray toward the player hits any collider and playerRenderer is inside
 * cam's frustum, it flags game over through ResumeMenu.
 */
using System;
using UnityEngine;

[Serializable]
public class cameraCode : MonoBehaviour
    {
	public Transform glass;
	public Transform player;
	public Renderer playerRenderer;
	public float speed;
	public Camera cam;
	public Light lightComp;
	public float rotAmount;
	public Transform cone;
	public LayerMask mask;
	public Transform robot;
	public Transform robotStartPos;
	public Transform robotMiddlePos;
	public Transform robotEndPos;
	public bool didSpawn;
	public GameObject guiThings;

	public cameraCode () {
		speed = 2f;
		rotAmount = 100f;
	}

	public virtual void Start () {
		// The leading slash limits the search to a root object.
		guiThings = GameObject.Find("/ResumeMenu");
	}

	public virtual void SpawnEnemy (Vector3 endPosition) {
		guiThings.GetComponent<ResumeMenu>().gameOver = true;
	}

	// pingpong

	public virtual void Update () {
		Cone();
		// With speed 2 and rotAmount 100, the angle climbs from 0 to 100 over 50 s of Time.time
		// and back again; it freezes while the time scale is 0.
		transform.localRotation = Quaternion.Euler(0, 0, Mathf.PingPong(Time.time * speed, rotAmount));
		RaycastHit hit = new RaycastHit();
		// The ray only needs to hit something; the collider it hits is not checked against the
		// player.
		if (Physics.Raycast(transform.position, player.position - transform.position, out hit) && IsRenderedFrom(playerRenderer, cam) && !didSpawn)
				SpawnEnemy(hit.collider.gameObject.transform.position);
	}

	public virtual void Cone () {
		RaycastHit hit = new RaycastHit();
		float scaleChange, moveChange;
		if (Physics.Raycast(glass.position, -glass.forward, out hit, 30)) {
				// A hit at 26 gives y scale 10, x and z scale 1.6, and a z offset of -73. The miss
				// value 11.538462 equals 30 / 2.6, the same as a hit at the full 30 range.
				scaleChange = hit.distance / 2.6f; //Line of sight
				moveChange = scaleChange * -7.3f;
		} else {
				scaleChange = 11.538462f; //Line of sight
				moveChange = scaleChange * -7.3f;
		}
		print(hit.distance);
		Vector3 coneScale = cone.localScale;
		coneScale.y = scaleChange;
		cone.localScale = coneScale;
		coneScale = cone.localScale;
		coneScale.x = scaleChange / 6.25f;
		cone.localScale = coneScale;
		coneScale = cone.localScale;
		coneScale.z = scaleChange / 6.25f;
		cone.localScale = coneScale;
		Vector3 conePosition = cone.localPosition;
		conePosition.z = moveChange;
		cone.localPosition = conePosition;
	}

	public virtual bool IsRenderedFrom (Renderer renderer, Camera camera) {
		
		        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
				return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
	}
}
