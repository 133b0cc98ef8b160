/*
 * Recording indicator: Show activates it and ping-pongs the inner sprite's alpha between 0 and 1,
 * 0.5 s each way, through OnAlphaUpdate; Hide stops the tween before deactivating.
 */
using UnityEngine;

public class RecUI : MonoBehaviour {
	[SerializeField] Sprite innerSprite;

	public void Show(){
		gameObject.SetActive(true);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "looptype", iTween.LoopType.pingPong, "onupdate", "OnAlphaUpdate"));
	}

	public void Hide(){
		iTween.Stop(gameObject);
		gameObject.SetActive(false);
	}

	void OnAlphaUpdate(float t){
		innerSprite.meshWrapper.alpha = t;
	}
}
