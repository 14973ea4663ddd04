/*
 * Patrols the pos waypoints in a loop through its rigidbody. It alternates between a turning phase
 * (rotationPause true, LookAtTarget) and a driving phase (GoToTarget). Each frame, before the
 * movement step, Cone sizes the vision cone to the camera's raycast hit and DetectPlayer checks
 * whether the player is seen. A sighting that still holds 0.05 s later sets gameOver on the
 * ResumeMenu.
 */
using UnityEngine;
using System.Collections;
	
[System.Serializable]
public class robot_offroader : MonoBehaviour {
	public LayerMask mask2;
	public Vector3 target;
	public Vector3[] pos;
	public int posNum;
	public float speed;
	public float damping;
	public bool rotationPause;
	public bool slowDown;
	public Transform cone;
	public LayerMask mask;
	public Transform player;
	public Transform cameraObj;
	public bool playerSeen;
	public GameObject guiThings;
	private bool refreshing;

public void Start () {
// Indexing pos needs a non-empty array and a posNum within its range.
target = pos[posNum];
transform.LookAt(target);
}

public void Update () {
	
Cone();
	DetectPlayer();
	if (rotationPause == true)
	{
		LookAtTarget();
	}
	else
	{
	GoToTarget();
	}
}

public void DetectPlayer()
{
	if (IsRenderedFrom(player.renderer,cameraObj.camera))
	{
		// Linecast returns true when a collider on mask2 lies between camera and player, so false
		// means a clear line of sight.
		if (Physics.Linecast(cameraObj.position,player.position,mask2) == false)
		{
			// A new check is queued every frame the player is visible, and each one is acted on
			// only if the sighting still holds 0.05 s later.
			StartCoroutine(DetQueue());
		}
	}
}

public IEnumerator DetQueue()
{
	yield return new WaitForSeconds(0.05f);
	if (IsRenderedFrom(player.renderer,cameraObj.camera))
{
	if (Physics.Linecast(cameraObj.position,player.position,mask2) == false)
	{
		ResumeMenu menu = guiThings.GetComponent<ResumeMenu>();
			menu.gameOver = true;
	}
}

}

public void Cone ()
{
	RaycastHit hit;
	float newScale;
	float newPos;
	if (Physics.Raycast (cameraObj.position, cameraObj.forward, out hit,20, mask))
	{
		// A hit at 10 units gives scale 0.08 and x offset -0.6. The no-hit fallback of 0.16 and
		// -1.2 equals the values for a hit at the full 20 units.
		newScale = hit.distance/125;
		newPos = newScale*-7.5f;
	}
	else
	{
		newScale = 0.16f;
		newPos = -1.2f;
	}
Vector3 coneScale = cone.localScale;
coneScale.y = newScale;
cone.localScale = coneScale;
coneScale = cone.localScale;
// The x and z scales are fixed multiples of y (3.125 and 9.7), so the cone keeps its proportions.
coneScale.x = newScale*1.5625f*2;
cone.localScale = coneScale;
coneScale = cone.localScale;
coneScale.z = newScale*4.85f*2;
cone.localScale = coneScale;
Vector3 conePos = cone.localPosition;
conePos.x = newPos;
cone.localPosition = conePos;
}

public void GoToTarget ()
{
	float dist = Vector3.Distance(transform.position,target);
	// slowDown, once set, stays set until a new waypoint is chosen below.
	if (dist <= 0.1f)
	{
		slowDown = true;
	}
	if (slowDown == false)
	{
		// Velocity always points along the current facing, with its magnitude eased toward speed.
		rigidbody.velocity = transform.forward*Mathf.Lerp(rigidbody.velocity.magnitude,speed,Time.deltaTime*(speed*2));
	}
	else 
	{
		// While slowing, a robot at least 0.3 units off re-aims and moves at a third of the
		// distance per second (0.6 units gives 0.2); nearer than that, it stops and takes the next
		// waypoint.
		if (dist >= 0.3f)
		{
			transform.LookAt(target);
			rigidbody.velocity = transform.forward*Vector3.Distance(transform.position,target) / 3;
		}
		else
		{
		rigidbody.velocity = Vector3.forward*0;
		// posNum wraps to 0 after the last waypoint, and setting rotationPause makes the next
		// frames turn toward the new target.
		posNum++;
		if (posNum >= pos.Length)
		{
			posNum = 0;
		}
		target = pos[posNum];
		slowDown = false;
		rotationPause = true;
		}
	}
}

public void LookAtTarget ()
{
	// Slerp with t = deltaTime*damping closes that share of the remaining angle each frame.
	Quaternion rotation = Quaternion.LookRotation(target - transform.position);
	transform.rotation = Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime*damping);
	// One Refresh runs per turn and ends the pause 1 s after the turn began.
	if (!refreshing)
		StartCoroutine(Refresh());
}

public IEnumerator Refresh ()
{
	refreshing = true;
	yield return new WaitForSeconds(1);
	rotationPause = false;
	refreshing = false;
}

public bool IsRenderedFrom(Renderer ren, Camera cam) 
{
	// Only the renderer's bounds box is tested against the frustum, so occluders are ignored here;
	// the linecast handles them.
	Plane[] planes = GeometryUtility.CalculateFrustumPlanes(cam);
	if (GeometryUtility.TestPlanesAABB(planes, ren.bounds))
		return true;
	else
		return false;
}
}
