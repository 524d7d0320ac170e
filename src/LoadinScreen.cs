using UnityEngine;

public class LoadinScreen : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	iTween.RotateBy(gameObject,iTween.Hash("z",-1, "easeType", "linear", "loopType", "loop","speed",150f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
