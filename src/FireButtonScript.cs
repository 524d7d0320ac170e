/*
 * Fires the current gun when a touch lands on the HUD object tagged Striker. Each touch becomes a
 * ray from HudCamera, and a Striker hit sends Fire to the minigun objects or the rocket launcher,
 * gated by cooldowns against Time.time.
 */
using UnityEngine;
public class FireButtonScript: MonoBehaviour {
	public  float 	Minigun_fireRate = 0.1f;
	/// <summary>
	/// Next allowed fire time; a shot is accepted only once Time.time passes it.
	/// </summary>
	internal float 	Minigun_nextFire = 0.0f;
	
	public  float 	RocketLauncher_fireRate = 1.0f;
	internal float 	RocketLauncher_nextFire = 0.0f;
	RaycastHit hit;
	Ray ray ;
	public Camera HudCamera;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0){
			
			int touchIndex=0;
			Touch[] touches = Input.touches;
			foreach(Touch touch in touches){
				
				// touchIndex follows the foreach position, so GetTouch reads the same touch
				// as the loop element.
				ray = HudCamera.ScreenPointToRay(new Vector3(Input.GetTouch(touchIndex).position.x,
				                                             Input.GetTouch(touchIndex).position.y));
				
				Debug.Log("Hello");
				if(Physics.Raycast(ray,out hit)){
					
					
					if(hit.collider.tag == "Striker"){
						Debug.Log("Striker Button hit");
						Debug.Log("GUN TYPE "+ Constants.CurrentGunType.ToString());
						// Example: a minigun shot at time 5.0 with fireRate 0.1 blocks further
						// shots until after 5.1, so two touches on the button in one frame fire
						// once.
						if( Time.time > Minigun_nextFire && Constants.CurrentGunType == GUN_TYPE.MINIGUN){
							
							Minigun_nextFire = Time.time + Minigun_fireRate;
							// GameObject.Find searches active objects by name, and SendMessage
							// calls a method named Fire on that object's components.
							GameObject.Find("Minigun1").SendMessage("Fire");
							GameObject.Find("Minigun2").SendMessage("Fire");
							
						}
						else if(Time.time > RocketLauncher_nextFire && Constants.CurrentGunType == GUN_TYPE.RPG_LAUNCHER)
						{
							RocketLauncher_nextFire = Time.time + RocketLauncher_fireRate;
							GameObject.Find("RocketLauncher").SendMessage("Fire");	
						}
					}
				}
				
				touchIndex++;
			}
		}
	}
}
