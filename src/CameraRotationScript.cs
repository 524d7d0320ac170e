using UnityEngine;
/// <summary>
/// Orbits the target's starting position about world up at 20 degrees per second.
/// </summary>
public class CameraRotationScript: MonoBehaviour {

	public Transform target;
	private Vector3 point;
	private float speedMod = 1.0f;


	// Use this for initialization
	void Start () {
		point = target.transform.position;
		transform.LookAt(point);
	}
	
	// Update is called once per frame
	void Update () {
		transform.RotateAround(point,new Vector3(0.0f,1.0f,0.0f), 20 * Time.deltaTime * speedMod);
	}
}
