/*
 * Spins the minigun barrels while any touch ray from the HUD camera hits a collider tagged
 * Striker. Holding ramps SpinUpTimer up to SpinUpTime, and the shell and muzzle effects start only
 * at full spin; letting go ramps it down and stops the effects at once. Barrel rotation each frame
 * scales with the spin-up fraction.
 */
using UnityEngine;

public class MiniGunRotation : MonoBehaviour {

	public Camera HudCamera;
	public Transform Barrels;
	public ParticleSystem FxShells,FxMuzzle;
	public float MaxSpinRate = 1500.0f;
	public float SpinUpTime = 2.0f;
	
	private float SpinUpTimer = 0.0f;
	private bool Firing=false ;
		
	private float theta = 0.0f;

	private bool playing = false;
	RaycastHit hit;
	Ray ray;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Reset every frame, so Firing is true only while a Striker touch is present in this
		// frame.
		Firing = false;

		if(Input.touchCount>0)
		{
			for(int i = 0; i<Input.touchCount;i++)
			{
				ray = HudCamera.ScreenPointToRay(Input.GetTouch(i).position);
				if(Physics.Raycast(ray,out hit))
				{
					if(hit.collider.tag == "Striker")
					{
						Debug.Log("Test MiniGun Firing");

						Firing=true;
					}
				}
			}
		}
		if (Firing)
		{
			SpinUpTimer = Mathf.Clamp(SpinUpTimer + Time.deltaTime, 0.0f, SpinUpTime);
			
			if (SpinUpTimer >= SpinUpTime && !playing)
			{
				playing = true;
				if (FxShells != null) FxShells.Play();
				if (FxMuzzle != null) FxMuzzle.Play();
			}
		}
		else
		{
			SpinUpTimer = Mathf.Clamp(SpinUpTimer - Time.deltaTime, 0.0f, SpinUpTime);
			
			if (!Firing&& playing)
			{
				playing = false;
				if (FxShells != null) FxShells.Stop();
				if (FxMuzzle != null) FxMuzzle.Stop();
				
			}
		}
		// Example: SpinUpTime 2, timer 1, MaxSpinRate 1500, deltaTime 0.02 gives 1/2 × 1500 × 0.02
		// = 15 degrees this frame, or 750 degrees per second.
		theta = SpinUpTimer / SpinUpTime * MaxSpinRate * Time.deltaTime;
		Barrels.transform.Rotate(0.0f, 0.0f, theta);

	}
}
