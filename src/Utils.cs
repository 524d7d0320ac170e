/*
 * Holds game enums and static helpers. The helpers scale layout values designed for a 960 by 640
 * screen to the current Screen size, and one checks network reachability.
 */
using UnityEngine;

public enum GUN_TYPE{M4A1,MINIGUN,RPG_LAUNCHER};
public enum ENEMY_TYPE{ENEMY_SOLDIER,HELI};

enum Tags
{
	HeliAttackPosition,
}

public class Utils {

	public static float getX(float valX)
	{
		// The percent step cancels out: getX(480) is 50 percent, so on a 1920-wide screen it
		// returns 960.
		float val = (valX / 960f) * 100.0f;
		return (val / 100.0f) * Screen.width;
	}
	
	public static float getY(float valY)
	{
		float val = (valY / 640f) * 100.0f;
		return (val / 100.0f) * Screen.height;
	}
	
	 public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}
	
	public static float percX(float valX)
	{
		float val = (valX / 960f) * 100.0f;
		return (val / 100.0f) * Screen.width;
	}
	
	public static float percY(float valY)
	{
		float val = (valY / 640f) * 100.0f;
		return (val / 100.0f) * Screen.height;
	}
	
	public static Vector3 getVector3(Vector3 vect)
	{
		// Multiplies x by the current aspect ratio divided by the 960:640 design ratio. At
		// 1920x1080 this is 1.78 over 1.5, so an x of 3 becomes about 3.56.
		vect.x = vect.x*640f/960f*Screen.width/Screen.height;
		return vect;
	}
	
	// for manual object scale adjusting
	public static void makeMultiresObject(Transform obj)
	{
		float sx = obj.localScale.x;
		float sy = obj.localScale.y;
		
		float ssx = sx*640f/960f*Screen.width/Screen.height;
		float ssy = sy*960f/640f*Screen.width/Screen.height;
		
		// Only the x scale and the x position are adjusted; y and z are kept as they were.
		obj.localScale= new Vector3(ssx,obj.localScale.y,obj.localScale.z);
		float px =obj.localPosition.x*640f/960f*Screen.width/Screen.height;
		obj.localPosition= new Vector3(px,obj.localPosition.y,obj.localPosition.z);
	}
	
	public static float getMultiObjectX(Transform obj)
	{
		float sx = obj.localScale.x;
		return sx*640f/960f*Screen.width/Screen.height;
	}
	
	public static float getMultiObjectY(Transform obj)
	{
		float sy = obj.localScale.y;
		return sy*960f/640f*Screen.width/Screen.height;
	}

	// eg is to make sure that an object with x = 100 at the position must be at the equivalent position if resolution is changed
	
	public static float getMultiObjPosX(float x)
	{
		float px = x*640f/960f*Screen.width/Screen.height;
		return px;
	}
	
	// returns whether internet is reachable, via wifi/LAN or carrier data
	public static bool isInternetConnected()
	{
		// Any other reachability value, such as NotReachable, returns false.
		if(Application.internetReachability==NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability==NetworkReachability.ReachableViaCarrierDataNetwork)
			return true;
		else
			return false;
	}
}
