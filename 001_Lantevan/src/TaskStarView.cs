/*
 * Shows or hides the lit overlay, so the star appears lit or unlit.
 */
using UnityEngine;
using Lantevan.Jallabex;

public class TaskStarView : MonoBehaviour {
	
	[SerializeField] private Sprite _starLight;

	public bool isLightAllStar {
		set { _starLight.gameObject.SetActive(value); }
	}
}
