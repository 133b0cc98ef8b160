/*
 * Bottom panel that slides up to show challenge info and history in world or flag mode, and slides
 * down and deactivates when hidden. The isOnEvent flag, set by event views while one is pressed,
 * makes Show and Hide skip the slide.
 */
using UnityEngine;

public class WorldChallengePanelView : BaseMonoBehaviour
{
	public ChallengeInfoPanelView widChallenge;
	public ChallengeInfoPanelView flagChallenge;

	public WorldHistoryPanelView widHistoryView;
	public WorldHistoryPanelView flagHistoryView;

    bool isOnEvent;

    void Awake()
    {
        touchableObject.SetDownEvent(() =>
        {

			return true;
        });
    }

	// Use this for initialization
	void Start ()
	{
		// Starts parked below at y -160 and inactive until Show.
		transform.localPosition = new Vector3(0,-160f,-1f);
		gameObject.SetActive(false);

		widChallenge.Hide();
		flagChallenge.Hide();

		widHistoryView.Hide();
		flagHistoryView.Hide();

	}

	public void Show(bool a)
	{
		if (!isOnEvent)
		{
			gameObject.SetActive(true);
			// Touch clip bounds are refreshed in OnShowComplete, once the panel has reached y 73.
			iTween.MoveTo(this.gameObject,iTween.Hash("islocal",true,"position",new Vector3(0,73f,-1),"time",0.5F,"oncomplete","OnShowComplete","oncompletetarget",this.gameObject));
		}

		// The sub-views switch even when the slide was skipped.
		if (a == true)
		{
			widChallenge.Show();
			flagChallenge.Hide();
			widHistoryView.Show();
			flagHistoryView.Hide();
		}
		else
		{
			widChallenge.Hide();
			flagChallenge.Show();
			widHistoryView.Hide();
			flagHistoryView.Show();
		}
	}

	public void Hide()
	{
		if (!isOnEvent)
		{
			iTween.MoveTo(gameObject,iTween.Hash("islocal",true,"position",new Vector3(0,-160,-1),"time",0.5F,"oncomplete","OnHideComplete","oncompletetarget",gameObject));
		}
	}

	void OnShowComplete()
	{
		widChallenge.challengeInfoList.container.UpdateChildrensTouchClipBounds();
		flagChallenge.challengeInfoList.container.UpdateChildrensTouchClipBounds();

		widHistoryView.dragList.container.UpdateChildrensTouchClipBounds();
		flagHistoryView.dragList.container.UpdateChildrensTouchClipBounds();
	}

	void OnHideComplete()
	{
		// Deactivating and hiding the sub-views wait until the slide-down finishes.
		gameObject.SetActive(false);	

		widChallenge.Hide();
		flagChallenge.Hide();

		widHistoryView.Hide();
		flagHistoryView.Hide();
	}

	//BUG：由于归位游戏物体的动画不被点击 事件阻止 导致panel按钮接受点击   。置此为解决BUG的一种权宜之计
	public bool IsOnEvent
	{
		set
		{
			isOnEvent = value;
		}
	}
}
