/*
 * On a click or tap, casts a ray from the HUD camera; if the hit collider's tag matches a GUN_TYPE
 * name, that gun becomes Constants.CurrentGunType and GameController is sent SetCurrentGun.
 */
using UnityEngine;

public class HudLayerButtonsController : MonoBehaviour {

	public Camera HudCamera ;
	RaycastHit hit ;
	Ray ray;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			ray =HudCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit))
			{
				// Tags must equal the enum names exactly; the type is set before the message so
				// the receiver reads the new value.
				if(hit.collider.tag == GUN_TYPE.RPG_LAUNCHER.ToString())
				{
					Debug.Log("Bazooka Button hit");
					Constants.CurrentGunType = GUN_TYPE.RPG_LAUNCHER;
					GameObject.Find("GameController").SendMessage("SetCurrentGun");

				}
				if(hit.collider.tag == GUN_TYPE.M4A1.ToString())
				{
					Debug.Log("Gun2 Button hit");
					Constants.CurrentGunType = GUN_TYPE.M4A1;
					GameObject.Find("GameController").SendMessage("SetCurrentGun");
				}
				if(hit.collider.tag == GUN_TYPE.MINIGUN.ToString())
				{
					Debug.Log("MiniGun Button hit");
					Constants.CurrentGunType = GUN_TYPE.MINIGUN;
					GameObject.Find("GameController").SendMessage("SetCurrentGun");
				}
			}
		}
	}
}
