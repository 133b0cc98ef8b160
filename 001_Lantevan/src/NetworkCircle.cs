/*
 * Spinner that turns 180 degrees per second about Z while shown. Hide deactivates the object,
 * which also stops its rotation coroutine, and each Show starts a new one.
 */
using UnityEngine;
using System.Collections;

public class NetworkCircle : MonoBehaviour {
    public void Show()
    {
        gameObject.SetActive(true);
        StartCoroutine(RoutineLoopRotate());
    }

    public void Hide()
    {
        gameObject.SetActive(false); 
    }


    IEnumerator RoutineLoopRotate()
    {
        while(true)
        {
            transform.Rotate(new Vector3(0, 0, 180 * Time.deltaTime));
            yield return 0;
        }
    }
}
