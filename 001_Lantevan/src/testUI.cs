/*
 * Component whose Awake and OnGUI handlers are both empty.
 */
using UnityEngine;

public class testUI : MonoBehaviour
{
    void Awake()
    {
	}

    void OnGUI()
    {
    }
}
