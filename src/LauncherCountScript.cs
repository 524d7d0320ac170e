using UnityEngine;

public class LauncherCountScript : MonoBehaviour {


	public TextMesh LauncherCountText;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		LauncherCountText.text = GameObject.Find("GameController").GetComponent<GameControllerScript>().LauncherMissileCount.ToString()+"/"+GameObject.Find("GameController").GetComponent<GameControllerScript>().TotalLaunchersAvailable.ToString();
	}
}
