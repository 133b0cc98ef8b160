/*
 * Shows a sliding car stats panel. OnCreate builds four attribute rows (power, weight, grip and
 * gearbox) and a TPanelView, then parks the window inactive offscreen at x -660. Callers fill the
 * rows through the item accessors and set brand, name and price through write-only properties.
 * Show slides the window in to x -330, and Hide slides it out and deactivates it after the same
 * one-second duration.
 */
using UnityEngine;
using System.Collections;

public class BoothCarAttributeWindow : MonoBehaviour
{
	public GameObject PrefabAttributeItem;
	
	CarAttributeItem _powerItem;
	CarAttributeItem _weightItem;
	CarAttributeItem _gripItem;
	CarAttributeItem _gearItem;

    [SerializeField]
    BrandLogoView brandLogo;
	[SerializeField]
	NativeTextSprite labelCarName;
	[SerializeField]
	NativeTextSprite labelCarPrice;
	[SerializeField]
	GameObject carPPanel;
	
	TPanelView _carPanel;

    float hideDuration = 1f;

	// Id, tier and power tendency of the car on show.
	[System.NonSerialized] public int LabelID;
	[System.NonSerialized] public int Tier;
	[System.NonSerialized] public int Type;

	/// <summary>
	/// Must run before any accessor or DisableTrending is used, since the items and panel stay null
	/// until then.
	/// </summary>
	public void OnCreate()
	{
			_powerItem = CreateItem("LabelPower", 0, new Vector3(0f, 22f, -1f));
			_weightItem = CreateItem("LabelWeight", 0, new Vector3(0f, -17f, -1f));
			_gripItem = CreateItem("LabelGrip", 0, new Vector3(0f, -53f, -1f));
			_gearItem = CreateItem("LabelGearbox", 0, new Vector3(0f, -89f, -1f));
			
			_carPanel = (Instantiate(carPPanel) as GameObject).GetComponent<TPanelView>();
			_carPanel.transform.parent = this.transform;
			_carPanel.transform.localPosition = new Vector3(38f, 129f, -1f);
			
			this.gameObject.SetActive(false);
			this.transform.localPosition = new Vector3(-660f, 33f, -1f);
	}

	void OnDestroy()
	{

	}

	/// <summary>
	/// Instantiates a row, parents it to the window and sets its localized title; callers set
	/// values through the returned item.
	/// </summary>
	CarAttributeItem CreateItem(string title, int value, Vector3 pos)
	{
		var item = Instantiate(PrefabAttributeItem) as GameObject;
		item.transform.parent = this.transform;
		
		var attr = item.GetComponent<CarAttributeItem>();
		attr.SetName(StringConfig.GetString(title));
		attr.transform.localPosition = pos;
		
		return attr;
	}
	
	/// <summary>
	/// Sets both trending arguments to zero on every row.
	/// </summary>
	public void DisableTrending()
	{
		_gearItem.SetTrending(0, 0);
		_gripItem.SetTrending(0, 0);
		_weightItem.SetTrending(0, 0);
		_powerItem.SetTrending(0, 0);
	}
	
	public TPanelView carPanel
	{
		get{
			return _carPanel;
		}
	}
	
	public CarAttributeItem gripItem
	{
		get{
			return _gripItem;
		}
	}
	
	public CarAttributeItem gearItem
	{
		get{
			return _gearItem;
		}
	}
	
	public CarAttributeItem weightItem
	{
		get{
			return _weightItem;
		}
	}
	
	public CarAttributeItem powerItem
	{
		get{
			return _powerItem;
		}
		
	}
	
	public string carBrandName
	{
		set{
            this.brandLogo.brandName = value;
		}
	}
	public string carName
	{
		set{
            // Long names are fitted into 120 units of width.
            this.labelCarName.SetTextWithLimitWidth(value, 120f);
		}
	}
	public string carPrice
	{
		set{
			labelCarPrice.text = value;
		}
	}
	
    /// <summary>
    /// Deactivation waits for the slide time. Running it as a coroutine lets Show cancel it with
    /// StopAllCoroutines before it hides a window that was just reopened.
    /// </summary>
    IEnumerator _Hide()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(-630f, 33f, -1f), "islocal", true, "time", hideDuration));

        yield return new WaitForSeconds(hideDuration);

        this.gameObject.SetActive(false);
    }

    public void Hide()
    {
        this.StopAllCoroutines();
        this.StartCoroutine(_Hide());
    }

	public void Show()
	{
        // Stopping coroutines first keeps a pending _Hide from deactivating the window while it
        // slides back in.
        this.StopAllCoroutines();
        this.gameObject.SetActive(true);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(-330f, 33f, -1f), "islocal", true, "time", hideDuration));
	}
}
