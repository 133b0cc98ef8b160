/*
 * Builds the friend car's stat panel and slides it on and off screen. Awake clones four attribute
 * rows from PrefabAttributeItem into a column, adds one image panel, then hides the whole panel at
 * local x -660. Callers fill it through the row getters and the name, level and logo setters. Show
 * and Hide tween it between local x -330 and -630 over one second. Each of them first stops any
 * running coroutine, so a pending Hide cannot deactivate a panel that has just been shown.
 */
using UnityEngine;
using System.Collections;
public class FriendGaragePanelView : MonoBehaviour
{
	public GameObject PrefabAttributeItem;
	
	private CarAttributeItem _brake;
	
	private CarAttributeItem _weight;
	
	private CarAttributeItem _speed;
	
	private CarAttributeItem _gearbox;
	
	[SerializeField]
	private NativeTextSprite _nameText;
	
	[SerializeField]
	private NativeTextSprite _levelText;
	
	[SerializeField]
	private BrandLogoView _brandLogoView;

	[SerializeField]
	private GameObject _panelView;
	
	private TPanelView _panelImageView;
	
	private float _time = 1f;

	// The friend car's top power, weight and grip.
	[System.NonSerialized] public int maxPower;
	[System.NonSerialized] public int maxWeight;
	[System.NonSerialized] public int maxGrip;
	public void Awake()
	{
		
		// Rows run from y 22 down to y -89, about 36 to 39 units apart, and every label text is
		// looked up in StringConfig by key.
		_brake = CreateItem("LabelPower", 0, new Vector3(0, 22f, -1));
		_weight = CreateItem("LabelWeight", 0, new Vector3(0, -17f, -1));
		_speed = CreateItem("LabelGrip", 0, new Vector3(0, -53f, -1)); 
		_gearbox  =  CreateItem("LabelGearbox", 0, new Vector3(0, -89f, -1));
		
		// The serialized panel prefab is cloned, and the copy is parented here and placed in front
		// at z -4.
		_panelImageView = ((GameObject)Instantiate(this._panelView)).GetComponent<TPanelView>();
		_panelImageView.transform.parent = transform;
		_panelImageView.transform.localPosition = new Vector3(38, 129f, -4f);
		gameObject.SetActive(false);
		transform.localPosition = new Vector3(-660 , -60 , -1);
	}
	
	
	private CarAttributeItem CreateItem(string name,int grading ,Vector3 position)
	{
		GameObject tempInit = (GameObject)Instantiate(PrefabAttributeItem);
		tempInit.transform.parent = transform;
		CarAttributeItem item = tempInit.GetComponent<CarAttributeItem>();
		item.SetName(StringConfig.GetString(name));
		item.transform.localPosition = position;
		// Each row starts with trend values of zero.
		item.SetTrending(0,0);
		return item;
	}
	
	public CarAttributeItem brake
	{
		get
		{
			return _brake;
		}
	}
	
	public CarAttributeItem weight
	{
		get
		{
			return _weight;
		}
	}
	
	public CarAttributeItem gearbox
	{
		get
		{
			return _gearbox;
		}
	}
	
	public CarAttributeItem speed
	{
		get
		{
			return _speed;
		}
	}
	public string carName
	{
		set
		{
			_nameText.text = value;
		}
	}
	
	public string level
	{
		set
		{
			// The level text is set with a width limit of 120.
			_levelText.SetTextWithLimitWidth(value, 120f);
		}
	}
	
	public string brandLogo
	{
		set
		{
			_brandLogoView.brandName = value;
		}
	}
	
	public TPanelView panelImageView
	{
		get{
			return _panelImageView;	
		}
	}
	
	private IEnumerator _Hide()
	{
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-630f, -60f, -1f),"islocal",true,"time",_time));
		// Waits the full tween time so the panel is switched off only after it has slid out.
		yield return new WaitForSeconds(_time);
		gameObject.SetActive(false);
	}
	
	public void Hide()
	{
		StopAllCoroutines();
		// Stopping first keeps two hide coroutines from running at once.
		StartCoroutine(_Hide());
	}
	public void Show()
	{
		StopAllCoroutines();
		gameObject.SetActive(true);
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-330f, -60f, -1f),"islocal",true,"time",_time));
	}
}
