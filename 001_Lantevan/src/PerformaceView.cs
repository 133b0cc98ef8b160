/*
 * Plays a one-second feedback burst for a gear-shift rating. Setting Performance resets the bar
 * and the label, then picks the label image, bar image and speed-line colour for the rating. It
 * then starts paired tweens that animate in over half a second and out over the next half. When
 * the bar's closing tween completes, the whole object is hidden.
 */
using UnityEngine;

public class PerformaceView : BaseMonoBehaviour {

	public TextureRegion PerformancePerfectTR;
	public TextureRegion PerformancePerfectBarTR;
	public TextureRegion PerformanceGreatTR;
	public TextureRegion PerformanceGreatBarTR;
	public TextureRegion PerformanceGoodTR;
	public TextureRegion PerformanceGoodBarTR;
	public TextureRegion PerformanceEarlyTR;
	public TextureRegion PerformanceLateTR;
	public TextureRegion PerformanceBadBarTR;
	[SerializeField] Sprite bar;
	[SerializeField] Sprite label;
	[SerializeField] PreformanceSpeedLineEmitter speedLineEmitter;
	public GearPerformance Performance{
		set{
			// The object is activated, the bar flattened to zero height, and the label made
			// transparent and moved to x 200. Every burst starts from this state, even one that
			// interrupts a running burst.
			AniInit();
			switch(value)
			{
			case GearPerformance.Perfect:
				label.SetImageRegion(PerformancePerfectTR);
				bar.SetImageRegion(PerformancePerfectBarTR);
				speedLineEmitter.Show(new Color(87f/255,194f/255,138f/255,1));
				break;
			case GearPerformance.Great:
				label.SetImageRegion(PerformanceGreatTR);
				bar.SetImageRegion(PerformanceGreatBarTR);
				speedLineEmitter.Show(new Color(165f/255,120f/255,034f/255,1));
				break;
			case GearPerformance.Good:
				label.SetImageRegion(PerformanceGoodTR);
				bar.SetImageRegion(PerformanceGoodBarTR);
				speedLineEmitter.Show(new Color(77f/255,150f/255,182f/255,1));
				break;
			case GearPerformance.Early:
				label.SetImageRegion(PerformanceEarlyTR);
				// Early and Late share the bad bar image and the same reddish speed-line colour;
				// only the label image differs.
				bar.SetImageRegion(PerformanceBadBarTR);
				speedLineEmitter.Show(new Color(208f/255,112f/255,117f/255,1));
				break;
			case GearPerformance.Late:
				label.SetImageRegion(PerformanceLateTR);
				bar.SetImageRegion(PerformanceBadBarTR);
				speedLineEmitter.Show(new Color(208f/255,112f/255,117f/255,1));
				break;
			}
			// Each property gets a second tween delayed by 0.5 seconds. The bar grows to full
			// height and then collapses to zero, and the label slides from 200 to 0 and then out
			// to -200.
			iTween.ScaleTo(bar.gameObject,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.5f,"islocal",true,"easetype",iTween.EaseType.easeOutExpo));
            iTween.ScaleTo(bar.gameObject, iTween.Hash("scale", new Vector3(1f, 0f, 1f), "time", 0.5f, "islocal", true, "delay", 0.5f, "oncomplete", "OnAniminationComplete", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeOutExpo));
			iTween.MoveTo(label.gameObject,iTween.Hash("position",new Vector3(0,5.5f,-2),"time",0.5f,"islocal",true,"easetype",iTween.EaseType.easeOutElastic));
			iTween.MoveTo(label.gameObject,iTween.Hash("position",new Vector3(-200,5.5f,-2),"time",0.5f,"islocal",true,"easetype",iTween.EaseType.easeInOutBack,"delay",0.5f));
			// Label alpha goes from 0 to 1 and then back to 0 through OnAniLabel.
			iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"time",0.5f,"easetype",iTween.EaseType.easeOutExpo,"onupdate","OnAniLabel"));
			iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"time",0.5f,"easetype",iTween.EaseType.linear,"onupdate","OnAniLabel","delay",0.5f));
        }
	}
	void AniInit(){
		gameObject.SetActive(true);
		bar.transform.localScale = new Vector3(1,0,1);
		label.meshWrapper.alpha = 0;
		label.transform.localPosition = new Vector3(200,5.5f,-2);
	}
	void OnAniminationComplete(){
		gameObject.SetActive(false);
	}
	void OnAniLabel(float alpha){
		label.meshWrapper.alpha = alpha;
	}
    public void Reset()
    {
        gameObject.SetActive(false);
    }
}
