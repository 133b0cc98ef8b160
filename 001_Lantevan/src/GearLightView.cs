/*
 * Shows a gear level as a row of point objects, with the fourth point turning red and flashing at
 * level five. Locking pins the display at five with a big blue fourth point and ignores later
 * level changes until unlocked.
 */
using UnityEngine;
using System.Collections;

public class GearLightView : MonoBehaviour {

	public TextureRegion ImagePointGreen,ImagePointRed,ImagePointBlue,ImagePointBlueBig;
	public GameObject[] points;
	int level;
	bool locked;

	public int Level{
		get{
			return level;
		}
		set{
			if(locked)
				return;
			level = value;
			for(int i=0; i < points.Length;i++){
				// Point i is visible only when i is below the level, so level 3 shows points 0 to
				// 2.
				points[i].SetActive(i<value);
			}
			if(value == 5){
				points[3].GetComponent<Sprite>().SetImageRegion(ImagePointRed);
				StartFlash();
			}else if(value == 4){
				points[3].GetComponent<Sprite>().SetImageRegion(ImagePointGreen);
			}
		}
	}
	public bool Locked{
		set{
			if(value){
				// This runs before locked is set, because the Level setter ignores writes while
				// locked; the flash it starts is stopped just below.
				Level = 5;
				points[3].GetComponent<Sprite>().SetImageRegion(ImagePointBlueBig);
				locked = value;
				StopAllCoroutines();
			}else{
				locked = value;
				Level = Level;
			}
		}
	}
	void StartFlash(){
		if(!gameObject.activeInHierarchy)
			return;
		StartCoroutine(RoutineStartFlash());
	}
	IEnumerator RoutineStartFlash(){
		
		bool enableflag = true;
		
		while(level == 5){
			points[3].gameObject.SetActive(enableflag);
			enableflag = !enableflag;
			yield return new WaitForSeconds(0.2f);
		}
		
	}
	public void Reset(){
		Level = 0;
	}
}
