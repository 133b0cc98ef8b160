/*
 * Slides three design-menu buttons onto and off the screen and sends their clicks to garage pages.
 * Awake places them at local x 552 and starts the object hidden. Show cancels any pending hide,
 * activates the object and tweens the buttons to world x 352 one after another. Hide runs a
 * coroutine that tweens them to world x 600 and deactivates the object one second later. The color
 * button and the decal button both open the combined color-and-decal page.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 展开设计下的各种按钮
/// </summary>
public class GarageDesignBtns : MonoBehaviour {
	
	private TouchableObject tbtnColor;
	private TouchableObject tbtnDecal;
	private TouchableObject tbtnLicense;

	private float timeUsed = 0.5f;
	private float delay=0.1f;

	private void Awake()
	{
		tbtnColor = transform.Find ("DesignColor").GetComponent<TouchableObject>();
		tbtnDecal = transform.Find ("DesignDecal").GetComponent<TouchableObject>();
		tbtnLicense = transform.Find ("DesignLicense").GetComponent<TouchableObject>();

		this.gameObject.SetActive (false);

		///Btn Event
		tbtnColor.SetClickEvent (delegate() {
			GaragePageController.ToPage(GaragePageController.PageType.DesignColorAndDecal);			
		});

		tbtnDecal.SetClickEvent( delegate() {
			GaragePageController.ToPage(GaragePageController.PageType.DesignColorAndDecal);	
		});

		tbtnLicense.SetClickEvent (delegate(){
			GaragePageController.ToPage(GaragePageController.PageType.DesignLicense);
		});

		Utils.SetLocalPosition (tbtnColor.gameObject, new Vector2(552f, 20f));
		Utils.SetLocalPosition (tbtnDecal.gameObject, new Vector2(552f, -86f));
		Utils.SetLocalPosition (tbtnLicense.gameObject, new Vector2(552f, -187f));
	}

	public void Show()
	{
		// Stopping by name works because Hide starts the coroutine with the same string name.
		// Without this, a Show during the one-second wait would be switched off again.
		StopCoroutine ("_Hide");
		gameObject.SetActive (true);
		transform.localPosition = new Vector3 (0, 0, -1);
		// The delays are 0.25, 0.35 and 0.45 seconds, all derived from delay 0.1, so the buttons
		// arrive top to bottom. Only x changes; y and z keep their current world values.
		iTween.MoveTo (tbtnColor.gameObject, iTween.Hash("position",new Vector3(352f,tbtnColor.transform.position.y,tbtnColor.transform.position.z),
				         "time", timeUsed,"delay",(float)(delay*2.5f)));
		iTween.MoveTo (tbtnDecal.gameObject, iTween.Hash("position",new Vector3(352f,tbtnDecal.transform.position.y,tbtnDecal.transform.position.z),
				         "time", timeUsed,"delay",(float)(delay*3.5f)));
		iTween.MoveTo (tbtnLicense.gameObject, iTween.Hash("position",new Vector3(352f,tbtnLicense.transform.position.y,tbtnLicense.transform.position.z),
				         "time", timeUsed,"delay",(float)(delay*4.5f)));

	}

	public void Hide()
	{
		StartCoroutine ("_Hide");
	}


	IEnumerator _Hide()
	{
		iTween.MoveTo (tbtnColor.gameObject, 	 new Vector3(600f,tbtnColor.transform.position.y,tbtnColor.transform.position.z),timeUsed);
		iTween.MoveTo (tbtnDecal.gameObject, 	iTween.Hash("position",new Vector3(600f,tbtnDecal.transform.position.y,tbtnDecal.transform.position.z),
		               "time", timeUsed,"delay",(float)(delay*1f)));
		iTween.MoveTo (tbtnLicense.gameObject, 	iTween.Hash("position",new Vector3(600f,tbtnLicense.transform.position.y,tbtnLicense.transform.position.z),
		                 "time",timeUsed,"delay",(float)(delay*2f)));

		// One second outlasts the slowest tween, which is a 0.2 s delay plus 0.5 s of travel,
		// before the object is deactivated.
		yield return new WaitForSeconds (1f);
		this.gameObject.SetActive (false);
	}


}
