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
		continueTouch.IsTouchable = false;
		pauseTouch.SetClickEvent(()=>{
			// Status is saved before Pause so resuming can restore what was running, not the
			// paused state.
			savedStatus = RacingObserver.Instance.status;
			RacingObserver.Instance.Pause();
		    pause.renderer.enabled = false;
			pauseTouch.IsTouchable = false;
			con.renderer.enabled = true;
			continueTouch.IsTouchable = true;
		});
		continueTouch.SetClickEvent(()=>{
			// Resuming writes the saved status back directly instead of calling a resume method.
			RacingObserver.Instance.status = savedStatus;
			con.renderer.enabled = false;
			continueTouch.IsTouchable = false;
			pause.renderer.enabled = true;
			pauseTouch.IsTouchable = true;
		});
	}
	
	void Update () {
	
	}
}
