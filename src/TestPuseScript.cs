/*
 * Each click from camera1 that hits a collider tagged RateButton switches the whole game's
 * Time.timeScale between 0 and 1. flagOn records which of the two states is current.
 */
using UnityEngine;

public class TestPuseScript : MonoBehaviour {

	public bool  flagOn = false;
	public Camera camera1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = new RaycastHit();
			Ray ray = camera1.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				Debug.Log("button hit " + hit.collider.tag);
				if(hit.collider.tag == "RateButton")
				{
					if(!flagOn)
					{
						Time.timeScale= 0;
						flagOn = !flagOn;
					}
					else
					{
						Time.timeScale=1;
						flagOn =!flagOn;
					}
				}
			}
		}
	}
}
