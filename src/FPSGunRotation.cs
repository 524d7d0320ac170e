using UnityEngine;

public class FPSGunRotation : MonoBehaviour {

	float rotationY = 0F;   
	
	public float sensitivityY = 0.5F;
	
	
	public float minimumY = -60F;
	public float maximumY = 60F;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.touchCount>0 && !Constants.isGameOver && !Constants.isGamePaused)
		{
			int touchCount = Input.touchCount;
			
			if(Input.touchCount>0)
			{
				
				for(int i=0;i<touchCount;i++)
				{
										// Rotate gun in wle VERTICAL
					rotationY += Input.GetTouch(i).deltaPosition.y * sensitivityY;
					// Pitch builds up across fingers and frames, clamped to minimumY..maximumY
					// degrees.
					rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
					// Negated so an upward drag raises the barrel. Yaw is kept and roll forced to
					// zero.
					transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
				}
				
				
			}
		}
	}
}
