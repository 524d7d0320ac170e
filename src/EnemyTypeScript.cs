using UnityEngine;

public class EnemyTypeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Needs a GUIText on this object; its text is rewritten every frame.
		GetComponent<GUIText>().text = "Hello";
	}
}
