/*
 * Destroys the assigned object, then this component, immediately on Start.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour {

	public Object destroyCompont;
	void Start () {
		if(destroyCompont!=null){
			DestroyImmediate(destroyCompont);
			DestroyImmediate(this);
		}
	}
}
