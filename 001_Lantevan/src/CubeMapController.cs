/*
 * Each frame, sets two shader matrices on the shared material: one rotating th degrees about X,
 * the other -th degrees about Y.
 */
using UnityEngine;

public class CubeMapController : MonoBehaviour {
	public float th = 0;
	// Update is called once per frame
	void Update () {
		// Changing sharedMaterial affects every renderer that uses this material.
		renderer.sharedMaterial.SetMatrix ("_matrixA", Matrix4x4.TRS (Vector3.zero, 
		                                   Quaternion.Euler(th, 0, 0), Vector3.one));
		renderer.sharedMaterial.SetMatrix ("_matrixB", Matrix4x4.TRS (Vector3.zero, 
		                                   Quaternion.Euler(0, -th, 0), Vector3.one));
	}
}
