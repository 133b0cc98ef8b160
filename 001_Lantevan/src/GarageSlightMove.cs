using UnityEngine;

/// <summary>
/// Has no behavior; Start is empty.
/// </summary>
public class GarageSlightMove : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
}
