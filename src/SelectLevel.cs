/*
 * Runs the level-select screen. On start it reads the unlocked count from PlayerPrefs and makes
 * that many leading children of levels clickable. Each frame, Escape or a release over BackButton
 * loads the main menu. A press on an object named Level1 to Level10 stores that number in
 * Constants.LevelCount, shows the loading view and loads main_scene.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour {

	int levelsUnlocked;
	public GameObject levels;
	public GameObject LoadingView;
	private Ray ray ;
	private RaycastHit hit ;
	// Use this for initialization
	void Start () {
		
		// GetInt returns 0 for a key that was never saved, which leaves every level locked.
		levelsUnlocked = PlayerPrefs.GetInt(Constants.LEVELS_UNLOCKED);
		Debug.Log(levelsUnlocked);

		for(var i=0;i<levels.transform.GetChildCount();i++){
			
			// Example: with 3 unlocked, children 0, 1 and 2 have their first child hidden and get
			// a BoxCollider; children from index 3 keep their first child shown and get no
			// collider here.
			if(i<levelsUnlocked){
				levels.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
				levels.transform.GetChild(i).transform.gameObject.AddComponent<BoxCollider>();
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("MainMenuScene");
		}
		// Release is checked first, so because of the else, a press in a frame that also has a
		// release is not handled.
		if (Input.GetMouseButtonUp(0)) {
					ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit)){
				if(hit.collider.tag == "BackButton"){
					Application.LoadLevel("MainMenuScene");
				}
			}
		}
		else if( Input.GetMouseButtonDown(0) )
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit)){
				if(hit.collider.transform.name == "Level1")
				{
					Debug.Log("Level 1 Selected");
					Constants.LevelCount = 1; 
					ShowLoading();
					Application.LoadLevel("main_scene");
				}
				if(hit.collider.transform.name == "Level2")
				{
					Debug.Log("Level 2 Selected");
					Constants.LevelCount = 2; 
					ShowLoading();
					Application.LoadLevel("main_scene");
				}
				if(hit.collider.transform.name == "Level3")
				{
					Debug.Log("Level 3 Selected");
					Constants.LevelCount = 3; 
					ShowLoading();
					Application.LoadLevel("main_scene");
				}
				if(hit.collider.transform.name == "Level4")
				{
					Debug.Log("Level 4 Selected");
					Constants.LevelCount = 4; 
					ShowLoading();
					Application.LoadLevel("main_scene");
				}
				if(hit.collider.transform.name == "Level5")
				{
					Debug.Log("Level 5 Selected");
					Constants.LevelCount = 5; 
					ShowLoading();
					Application.LoadLevel("main_scene");
				}if(hit.collider.transform.name == "Level6")
				{
					Debug.Log("Level 6 Selected");
					Constants.LevelCount = 6; 
					ShowLoading();
					Application.LoadLevel("main_scene");
				}if(hit.collider.transform.name == "Level7")
				{
					Debug.Log("Level 7 Selected");
					Constants.LevelCount = 7; 
					ShowLoading();
					Application.LoadLevel("main_scene");
				}if(hit.collider.transform.name == "Level8")
				{
					Debug.Log("Level 8 Selected");
					Constants.LevelCount = 8; 
					ShowLoading();
					Application.LoadLevel("main_scene");
				}if(hit.collider.transform.name == "Level9")
				{
					Debug.Log("Level 9 Selected");
					Constants.LevelCount = 9; 
					ShowLoading();
					Application.LoadLevel("main_scene");
				}if(hit.collider.transform.name == "Level10")
				{
					Debug.Log("Level 10 Selected");
					Constants.LevelCount = 10; 
					ShowLoading();
					Application.LoadLevel("main_scene");
				}
			}
		}
	}
	void ShowLoading()
	{
		LoadingView.SetActive(true);
	}
}
