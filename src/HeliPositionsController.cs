/*
 * Holds the scene's helicopter start points, hover points and a shared index-to-free map for the
 * hover points, which helicopters claim and release.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeliPositionsController : MonoBehaviour {

	public Transform[] heliInitialPositions;
	public Transform[] heliPositions;

	public Dictionary<int,bool> heliPositionsDictionary = new Dictionary<int,bool>();
	
	// Use this for initialization
	void Start () {

		for(int i = 0; i<heliPositions.Length; i++)
		{
			// Every hover point starts free (true), keyed by its index in heliPositions.
			heliPositionsDictionary.Add(i,true);
			Debug.Log("Heli Positions ppppppppppppp"+ heliPositionsDictionary[i]);

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
