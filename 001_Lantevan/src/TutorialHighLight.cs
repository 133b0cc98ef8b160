/*
 * Places a highlight at a 2D position with z fixed at -160, scaled to size divided by 10, and
 * shows it at once. For example, size 200 by 100 gives local scale 20 by 10.
 */
using UnityEngine;

public class TutorialHighLight : MonoBehaviour
{
	private float intensity;

	public void Setup(TutorialHighLightSetting setting)
	{
		base.transform.localPosition = new Vector3(setting.position.x, setting.position.y, -160f);
		base.transform.localScale = new Vector3(setting.size.x / 10f, setting.size.y / 10f, 1f);
		IntensityWith = setting.intensity;
		Show();
	}

	private float IntensityWith
	{
		set
		{
			intensity = value;
		}
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}
}
