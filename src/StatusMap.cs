/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class StatusMap : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
