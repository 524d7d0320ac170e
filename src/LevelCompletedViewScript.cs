/*
 * On click, raycasts from the HUD camera; a NextButton hit loads SelectLevel and a HomeButton hit
 * loads MainMenuScene.
 */
using UnityEngine;

public class LevelCompletedViewScript : MonoBehaviour {

	// Use this for initialization
	public Camera HudCamera;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit ;
			Ray ray =HudCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit))
			{
				Debug.Log("hello");
				if(hit.collider.tag == "NextButton")
				{
					Debug.Log("Play Next Level Button hit");
					Application.LoadLevel("SelectLevel");
				}
			}
			// Runs even when the raycast misses; hit.collider is then null, so the null test must
			// come before reading the tag.
			if(hit.collider != null && hit.collider.tag == "HomeButton")
			{
				Application.LoadLevel("MainMenuScene");
			}
			else
			{
				Debug.Log("Hit Nothing");
			}
		}
	}
}
