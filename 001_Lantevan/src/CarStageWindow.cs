/*
 * Shows the car's upgrade stage as text plus up to five stage icons, and slides in from the right.
 * It can also play upgrade or delivery particles over a chosen icon. Start parks it inactive at x
 * 660, Show tweens it to x 325, and Hide tweens back and deactivates it after the move time.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class CarStageWindow : MonoBehaviour {
	
	[SerializeField]
	NativeTextSprite _Stagetext;
	
	[SerializeField]
	Sprite[] _stageSprits;
	
	[SerializeField]
	ParticleSystem _upgradeParticle;
	
	[SerializeField]
	ParticleSystem _deliverParticle;

	float _moveTime = 1.0f;
	
	void Awake(){
	}
	// Use this for initialization
	void Start () {
		transform.localPosition = new Vector3( 660, 100, -1 );
		gameObject.SetActive( false );
	}
	
	public int stage {
		set{
			// Assumes _stageSprits holds at least five icons. For stage 3, icons 0 to 2 are shown
			// and icons 3 and 4 are hidden.
			_Stagetext.text = StringConfig.GetString( "UpgradeStage") + " " + value;
			
			for( int i = 0; i < 5; i++ )
			{
				_stageSprits[i].gameObject.SetActive( i < value );
			}
		}
	}
	
	public void Show(){
		// Stops a pending _Hide so it cannot deactivate the window after it has been shown again.
		StopAllCoroutines();
		gameObject.SetActive( true );
		iTween.MoveTo( gameObject, iTween.Hash(
			"position",new Vector3( 325,100,-1 ),
			"islocal", true,
			"time", _moveTime
		) );
	}
	
	
	public void Hide(){
		StopAllCoroutines();
		StartCoroutine( _Hide() );
	}
	
	IEnumerator _Hide(){
		iTween.MoveTo( gameObject, iTween.Hash(
			"position",new Vector3( 660,100,-1 ),
			"islocal", true,
			"time", _moveTime
		) );
		// Deactivation waits for the same duration as the tween, so the slide-out finishes before
		// the window is turned off.
		yield return new WaitForSeconds( _moveTime );
		gameObject.SetActive( false );
	}
	
	public void AniUpgradeEffect( int param ){
		// Stages 1 to 5 move the particle to that icon's x (index param-1). Any other value just
		// stops it.
		if( param >= 1 && param  <= 5 )
		{
			_upgradeParticle.transform.localPosition = new Vector3( _stageSprits[param-1].transform.localPosition.x, 0, 0 );
			_upgradeParticle.Play();
		}
		else
		{
			_upgradeParticle.Stop();
		}
	}
	
	public void StopUpgradeEffect(){
		_upgradeParticle.Stop();
	}
	
	public void AniDeliverEffect(int param )
    {
		if( param >= 1 && param <= 5 )
		{
			_deliverParticle.transform.localPosition = new Vector3( _stageSprits[param-1].transform.localPosition.x, 0, 0 );
			_deliverParticle.Play();
		}
		else
		{
			_deliverParticle.Stop();
		}
	}
	
	public void StopDeliverEffect(){
		_deliverParticle.Stop();
	}
}
