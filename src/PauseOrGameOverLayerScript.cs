/*
 * While the game is paused or over, each left click becomes a ray from the HUD camera, and the tag
 * of the collider it hits picks which message goes to the GameController object: GameResume,
 * GameReload or GoToMainMenu.
 */
using UnityEngine;

public class PauseOrGameOverLayerScript : MonoBehaviour {

	Ray ray = new Ray();
	RaycastHit hit = new RaycastHit();
	public Camera HUDCamera;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
			if(Constants.isGamePaused || Constants.isGameOver)
			{
				if( Input.GetMouseButtonDown(0) ) {
				ray = HUDCamera.ScreenPointToRay (Input.mousePosition);
					if(Physics.Raycast(ray, out hit))
					{
						// A collider has one tag, so at most one of these three checks sends a
						// message per click.
						if(hit.collider.tag == "ResumeButton")
						{
							Debug.Log("Resume Button Hit");
							GameObject.Find("GameController").SendMessage("GameResume");
						}
						if(hit.collider.tag == "RetryButton")
						{
							Debug.Log("Retry Button Hit");
							GameObject.Find("GameController").SendMessage("GameReload");
						}
						if(hit.collider.tag == "HomeButton")
						{
							GameObject.Find("GameController").SendMessage("GoToMainMenu");
						}
					}
				}
			}
			
	}
}
