/*
 * Tachometer HUD that shows values pushed by RacingUIView through write-only properties and blinks
 * the slip and nitro icons with coroutines. It listens to RacingController's nitro start and end
 * events to switch the nitro icon between blinking and steady.
 */
using UnityEngine;
using System.Collections;

public class TachometerView : MonoBehaviour{
	public TextureRegion ImageSlipBlue;
	[SerializeField] EngineSpeedPointerView powerPointer;
	[SerializeField] GearLightView gearLight;
	[SerializeField] NativeTextSprite speedNumberText;
	[SerializeField] Sprite slipSprite;
	[SerializeField] Sprite nitroSprite;

	bool isSlip;

	void Awake () {
		slipSprite.gameObject.SetActive(false);
		RacingController.delegateOnNitroStart += OnStartUsingNitro;
		RacingController.delegateOnNitroEnd += OnEndUsingNitro;
	}

	void OnDestroy(){
		RacingController.delegateOnNitroStart -= OnStartUsingNitro;
		RacingController.delegateOnNitroEnd -= OnEndUsingNitro;
	}

	void OnStartUsingNitro(float time){
		usingNitro = true;
	}

	/// <summary>
	/// Setting usingNitro to false hides the icon first; it is shown steady again only if the level
	/// is above 0.
	/// </summary>
	void OnEndUsingNitro(int level){
		usingNitro = false;
		canUseNitro = level > 0;
	}

	public int shiftTipLight{
		set{
			gearLight.Level = value;
		}
	}

	public bool hasTenthGear{
		set{
			gearLight.Locked = value;
		}
	}

	public EngineSpeedPointerView powerPointerView{
		get{
			return powerPointer;
		}
	}

	public int speedString{
		set{
			speedNumberText.text = value.ToString();
		}
	}

	/// <summary>
	/// The blink restarts only when the value changes, so repeated true updates don't reset it.
	/// StopCoroutine by name works because the routine is started by name.
	/// </summary>
	public bool slip{
		set{
			if(isSlip != value){
				isSlip = value;
				StopCoroutine("RoutineSlip");
				if(value){
					StartCoroutine("RoutineSlip");
				}else{
					slipSprite.gameObject.SetActive(false);
				}
			}
		}
	}

	public bool usingNitro{
		set{
			StopCoroutine("RoutineUsingNitro");
			if(value){
				StartCoroutine("RoutineUsingNitro");
			}else{
				nitroSprite.gameObject.SetActive(false);
			}
		}
	}

	public bool canUseNitro{
		set{
			nitroSprite.gameObject.SetActive(value);
		}
	}

	/// <summary>
	/// Toggles visibility every 0.1 s until the slip setter stops it.
	/// </summary>
	IEnumerator RoutineSlip(){
		bool visable = false;
		while(true){
			visable = !visable;
			slipSprite.gameObject.SetActive(visable);
			yield return new WaitForSeconds(0.1f);
		}
	}

	IEnumerator RoutineUsingNitro(){
		bool visable = false;
		while(true){
			visable = !visable;
			nitroSprite.gameObject.SetActive(visable);
			yield return new WaitForSeconds(0.1f);
		}
	}

	public void Reset(){
		powerPointer.Reset();
		gearLight.Reset();
		slip = false;
	}
}
