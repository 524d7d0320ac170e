/*
 * On a left click, casts a ray from the HUD camera; if the hit object is tagged PauseButton and
 * the game is not over, sends GamePaused to the GameController object.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {
	public Camera HudCamera;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if( Input.GetMouseButtonDown(0) ) {
				Ray ray = HudCamera.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit = new RaycastHit();
				
				if( Physics.Raycast(ray, out hit) ) {
					GameObject gameObject = hit.transform.gameObject;
					if(gameObject.tag == "PauseButton" && !Constants.isGameOver)
					{
						Debug.Log("Games Paused");
						GameObject.Find("GameController").SendMessage("GamePaused");						
					}
				}
			}
	}
}
