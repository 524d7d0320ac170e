/*
 * Turns the object about its local Y axis when a touch is dragged horizontally, unless the game is
 * over or paused.
 */
using UnityEngine;

public class FPSTouchRotation : MonoBehaviour {

	public float sensitivityX = 10F;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	float rotationY = 0F;
	Transform currentPosition;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		int touchCount = Input.touchCount;
		
		if(Input.touchCount>0 && !Constants.isGameOver && !Constants.isGamePaused)
		{
			
			for(int i=0;i<touchCount;i++)
			{
				if(Input.GetTouch(i).phase==TouchPhase.Moved)
				{
					// Each moving touch adds its own yaw; with sensitivityX 10, a 3-pixel
					// horizontal drag turns 30 degrees.
					transform.Rotate(0F, Input.GetTouch(i).deltaPosition.x * sensitivityX, 0);

				}

				
			}
		}
	}
}
