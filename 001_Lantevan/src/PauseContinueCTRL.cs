/*
 * Swaps a pause button for a continue button. Pausing saves the racing status before calling
 * Pause, continuing writes that status back, and each click hides its own button and shows the
 * other.
 */
using UnityEngine;

public class PauseContinueCTRL : MonoBehaviour {

	public GameObject pause;
	public GameObject con;

	TouchableObject pauseTouch;
	TouchableObject continueTouch;
	RacingStatus savedStatus;

	void Awake () {
		pauseTouch = pause.GetComponent<TouchableObject>();
		continueTouch = con.GetComponent<TouchableObject>();
		con.renderer.enabled = false;
		continueTouch.IsTouchEnable = false;
		pauseTouch.SetClickEvent(()=>{
			// This is read before Pause runs, so continuing restores the status from before the
			// pause.
			savedStatus = RacingObserver.Instance.status;
			RacingObserver.Instance.Pause();
		    pause.renderer.enabled = false;
			pauseTouch.IsTouchEnable = false;
			con.renderer.enabled = true;
			continueTouch.IsTouchEnable = true;
		});
		continueTouch.SetClickEvent(()=>{
			RacingObserver.Instance.status = savedStatus;
			con.renderer.enabled = false;
			continueTouch.IsTouchEnable = false;
			pause.renderer.enabled = true;
			pauseTouch.IsTouchEnable = true;
		});
	}
	
	void Update () {
	
	}
}
