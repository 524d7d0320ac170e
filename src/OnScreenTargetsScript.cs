using UnityEngine;

public class OnScreenTargetsScript : MonoBehaviour {
	public TextMesh heliTargetText;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Shows destroyed helis over the level target, e.g. "3/10", rebuilt every frame.
		heliTargetText.text = GameObject.Find("GameController").GetComponent<GameControllerScript>().noOfHelisDestroyed.ToString() + "/" +  
			GameObject.Find("GameController").GetComponent<GameControllerScript>().taregetNoOfLevelHelis.ToString();
	}
}
