/*
 * Emits up to five pooled speed lines of one colour, 0.08 seconds apart. Each line slides from x
 * 150 to -150 over 0.4 seconds and returns to the pool when it arrives. Show restarts the burst,
 * and after 0.5 seconds the emitter frees every line and hides itself. activeCount counts the
 * lines out of the pool.
 */
using UnityEngine;
using System.Collections;
using Lantevan.Base;
using System;

public class PreformanceSpeedLineEmitter : MonoBehaviour {

	public GameObject PrefabPerformanceSpeedLine;
	Pool<GameObject> pool;
	bool emitting;
	int activeCount;
	float lastEmitTime = -100;
	void Awake(){
		pool = new Pool<GameObject>(CreateSpeedLine);
		// A line taken from the pool is activated at x 150 with a random whole y from -20 to 19,
		// and any tween still on it is stopped.
		pool.BusyCallback = a=>{
			a.gameObject.SetActive(true);
			a.transform.localPosition = new Vector3(150,UnityEngine.Random.Range(-20,20),0);
			iTween.Stop(a);
		};
		pool.FreeCallback = a=>{
			a.SetActive(false);
			a.transform.localPosition = new Vector3(150,a.transform.localPosition.y,0);
		}; 
	}
	GameObject CreateSpeedLine(){
		GameObject speedline = Instantiate(PrefabPerformanceSpeedLine) as GameObject;
		speedline.transform.parent = transform;
		speedline.transform.localPosition = new Vector3(0,0,0);
		speedline.transform.localScale = new Vector3(1,1,1);
		return speedline;
	}
	public void Show(Color c){
		gameObject.SetActive(true);
		StopAllCoroutines();
		FreeThePool();
		emitting = true;
		StartCoroutine(RoutineShow(c));
	}
	public void Hide(){
		StopAllCoroutines();
		FreeThePool();
		gameObject.SetActive(false);
		emitting = false;
	}
	void FreeThePool(){
		pool.FreeAll();
		activeCount = 0;
	}
	IEnumerator RoutineShow(Color c){
		StartCoroutine(RoutineEmitSpeedLines(c));
		yield return new WaitForSeconds(0.5f);
		Hide();
	}
	IEnumerator RoutineEmitSpeedLines(Color c){
		// The loop ends when five lines are out or emitting is false. It also exits at once if
		// under 0.08 seconds have passed since the last emit, so a Show repeated inside that gap
		// emits nothing.
		while(emitting && activeCount < 5 && Time.time - lastEmitTime >= 0.08f){
			activeCount++;
			lastEmitTime = Time.time;
			GameObject speedline = pool.GetFreeElement();
			speedline.GetComponent<RectMesh>().Color = c;
            speedline.transform.localScale = new Vector3(1, 1, 1);
			AniSpeedLine(speedline);
			yield return new WaitForSeconds(0.08f);
		}
	}
	void AniSpeedLine(GameObject speedline){
		iTween.MoveTo(speedline,iTween.Hash("position",new Vector3(-150,speedline.transform.localPosition.y,0),"islocal",true,"time",0.4f,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"oncomplete","OnAniSpeedLineComplete","oncompleteparams",speedline));
	}
	void OnAniSpeedLineComplete(GameObject speedline){
		pool.FreeElement(speedline);
		activeCount--;
	}
}
