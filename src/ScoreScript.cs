using UnityEngine;

public class ScoreScript : MonoBehaviour {
	public TextMesh ScoreText;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Score text is refreshed every frame from the GameController object's value.
		ScoreText.text = GameObject.Find("GameController").GetComponent<GameControllerScript>().Score.ToString();
	}
}
