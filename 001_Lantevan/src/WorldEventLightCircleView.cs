/*
 * Draws an expanding, fading ring effect from pooled circle sprites. Show spawns a ring each
 * second, up to four at once, until Hide is called.
 */
using UnityEngine;
using System.Collections;
using Lantevan.Base;

public class WorldEventLightCircleView : MonoBehaviour 
{
	public GameObject PrefabLightCircle;

	public TextureRegion blueCircle;
	public TextureRegion redCircle;

	Pool<GameObject> circlesPool;

	float timeBeforeLastCreate = -1f;

	bool isCreate = false;
	int index = 0;

	bool isPurePlanet;

	void Awake()
	{
		// Reused circles are reset to active, unit scale and opaque white; freed ones are
		// deactivated.
		circlesPool = new Pool<GameObject>(CreateCircle);
		circlesPool.BusyCallback = (a) =>
		{
			a.SetActive(true);
			a.transform.localScale = Vector3.one;
			a.GetComponent<Sprite>().meshWrapper.Color = Color.white;
		};
		circlesPool.FreeCallback = (a) =>
		{
			a.SetActive(false);
		};
	}

	public bool IsPurePlanet
	{
		get
		{
			return isPurePlanet;
		}

		set
		{
			isPurePlanet = value;
		}
	}

	GameObject CreateCircle()
	{
		GameObject obj_Circle = Instantiate(PrefabLightCircle) as GameObject;
		obj_Circle.transform.parent = transform;
		obj_Circle.transform.localPosition = new Vector3(0f,0f,0f);

		return obj_Circle;
	}


	/// <summary>
	/// 任务发光chushi
	/// </summary>
	public void Show()
	{
		isCreate = true;
		StartCoroutine(_Show());
		// The sound plays on every call, even when no new ring can spawn yet.
		AudioController.Play("radar");
	}

	public void Hide()
	{
		isCreate = false;
	}

	private IEnumerator _Show()
	{
		// The loop exits, rather than waits, once four rings are out or the last ring is under a
		// second old; spawning resumes only on another Show call.
		while ((isCreate && (index < 4 && Time.time - timeBeforeLastCreate >= 1f)))
		{
			index++;
			timeBeforeLastCreate = Time.time;

			GameObject circle = circlesPool.GetFreeElement();
			if (isPurePlanet)
			{
				circle.GetComponent<Sprite>().SetImageRegion(redCircle);
			}
			else
			{
				circle.GetComponent<Sprite>().SetImageRegion(blueCircle);
			}
			StartCoroutine(_UpdateCircle(circle));
			yield return new WaitForSeconds(1F);
		}
	}

	private IEnumerator _UpdateCircle(GameObject circle)
	{
		float scale = 0.1f;
		float time = 3f;
		while (scale < time)
		{
			circle.transform.localScale = new Vector3(scale,scale,1f);
			// Scale grows from 0.1 by elapsed seconds up to 3, while alpha falls as (3 - scale) /
			// 3, e.g. 0.5 at scale 1.5.
			circle.GetComponent<Sprite>().meshWrapper.Color = new Color(1f,1f,1f,(time - scale)/time);
			scale = scale + Time.deltaTime;
			yield return 0;
		}

		// Returning the ring frees a slot for the next spawn.
		circlesPool.FreeElement(circle);
		index--;
	}
}
