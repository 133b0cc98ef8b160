/*
 * Places a sprite at a given 2D position with z fixed at -170, starting transparent. While it is
 * shown, its alpha pulses between 0 and 1 in a half-second ping-pong loop until Hide stops the
 * loop.
 */
using UnityEngine;

public class TutorialGearUp : BaseMonoBehaviour
{
	public void Setup(TutorialGearUpSetting setting)
	{
		base.transform.localPosition = new Vector3(setting.position.x, setting.position.y, -170f);
		base.sprite.meshWrapper.alpha = 0f;
	}

	public void Show()
	{
		base.sprite.meshWrapper.alpha = 0f;
		base.gameObject.SetActive(true);
		// Stopping first keeps a repeated Show from stacking a second looping tween on the object.
		iTween.Stop(base.gameObject);
		iTween.ValueTo(base.gameObject, iTween.Hash("from", 0, "to", 1, "onupdate", "OnAnimUpdate", "looptype", iTween.LoopType.pingPong, "islocal", true, "time", 0.5f, "ignoretimescale", true));
	}

	private void OnAnimUpdate(float alpha)
	{
		base.sprite.meshWrapper.alpha = alpha;
	}

	public void Hide()
	{
		iTween.Stop(base.gameObject);
		base.gameObject.SetActive(false);
	}
}
