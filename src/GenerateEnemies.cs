/*
 * Spawns one copy of the enemy prefab at the EnemyPosition object's position and rotation each
 * time fireRate seconds have passed.
 */
using UnityEngine;

public class GenerateEnemies : MonoBehaviour {
    
	public GameObject enemy;
	internal float fireRate = 2f;
	internal float nextEnemy ;
	private Transform position;
	
	void  Start (){
	
	 }
	
	void  Update (){
	if(Time.time > nextEnemy)
		{
			nextEnemy = Time.time + fireRate; 
			GameObject startPoint = GameObject.Find("EnemyPosition");
			Instantiate(enemy,startPoint.transform.position,startPoint.transform.rotation);
			
		} 
		
		
	 }
}
