using UnityEngine;

public class RotorBackMovement : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Requests a looping x-axis spin of five full turns, again on every frame.
		iTween.RotateBy(gameObject, iTween.Hash("x", 5, "easeType", "linear", "loopType", "loop", "delay", 0));
	}
}
