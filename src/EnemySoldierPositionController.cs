/*
 * Builds two lookup tables of soldier spawn slots, keyed by array index, with every slot marked
 * true at start.
 */
using UnityEngine;
using System.Collections.Generic;
public class EnemySoldierPositionController : MonoBehaviour {

	public Transform[] EnemySoldierPositions;
	public Transform[] EnemySoldierInitialPositions;

	public Dictionary<int, bool> EnemySoldierPositionsDictionary =  new Dictionary<int, bool>();
	public Dictionary<int, bool> EnemySoldierInitialPositionDictionary =  new Dictionary<int, bool>();

	// Use this for initialization
	void Start () {
		// Keys run from 0 to Length-1, so each entry matches the Transform at that index; an empty
		// array leaves its dictionary empty.
		for (int i=0; i < EnemySoldierPositions.Length; i++) {
			EnemySoldierPositionsDictionary.Add(i, true);
		}

		for (int j=0; j < EnemySoldierInitialPositions.Length; j++) {
			EnemySoldierInitialPositionDictionary.Add(j, true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
