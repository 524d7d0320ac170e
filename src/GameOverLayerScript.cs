using UnityEngine;

/// <summary>
/// GameControllerScript.GameOver activates the game-over screen, not this behaviour.
/// </summary>
public class GameOverLayerScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
