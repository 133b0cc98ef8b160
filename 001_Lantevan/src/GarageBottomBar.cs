/*
 * Shows a row of seven car-part soft keys at the bottom of the garage that can be dragged
 * sideways, with a description bar above it. Awake builds the keys from PrefabSoftKey in a fixed
 * order and stores them in _softKeys by CarAssembly. Choosing a key tells GarageController,
 * unselects the other keys and shows that part's description. InitTouch lets a drag on the bar
 * scroll every key together, and clamps the scroll so the first and last keys cannot pass the
 * bar's edges. Show slides the bar up and selects a key, and Hide slides it down and deactivates
 * it once the tween ends.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
public class GarageBottomBar : BaseMonoBehaviour
{
	/// <summary>
	/// Both arrays are read with the index passed to CreateItem, so their entries must stay in the
	/// order of the CreateItem calls in Awake.
	/// </summary>
	private string[] partDesc = {"LabelBody",
								"LabelEngine",
								"LabelTurbo",
								"LabelExhaust",
								"LabelNitrous",
								"LabelGearbox",
								"LabelTires"};

	private string[] partDetail = {"DescribeBody",
								"DescribeEngine",
								"DescribeTurbo",
								"DescribeExhaust",
								"DescribeNitrous",
								"DescribeGearbox",
								"DescribeTires"};
								
	public GameObject PrefabSoftKey;
	
	[SerializeField]
	private GarageDescriptionBar _descriptionBar;
	
	private bool _isMove;
	
	private bool _execute;

	private Dictionary<CarAssembly, GarageSoftKey> _softKeys = new Dictionary<CarAssembly, GarageSoftKey>();
	
	private float _time = 0.5f;
	
    private void Awake()
    {
		int index = 0;
		int width = 135;
		int startX = -365;

		// The x and the z both read index before index++ advances it, so key n sits at x -365 +
		// 135n and z -2 + 0.1n; for example the third key (n = 2) lands at x -95, z -1.8.
		CreateItem(CarAssembly.Body, R.Garage_Regions.garage_body, R.Garage_Regions.garage_body_press, 0).transform.localPosition = new Vector3(startX + width * index, 48, -2f + index++  * 0.1f);
		CreateItem(CarAssembly.Engine, R.Garage_Regions.garage_engine, R.Garage_Regions.garage_engine_press, 1).transform.localPosition = new Vector3(startX + width * index, 48, -2f + index++  * 0.1f);
		CreateItem(CarAssembly.Turbo, R.Garage_Regions.garage_turbo, R.Garage_Regions.garage_turbo_press, 2).transform.localPosition = new Vector3(startX + width * index, 48, -2f + index++  * 0.1f);
		CreateItem(CarAssembly.Intake, R.Garage_Regions.garage_intake, R.Garage_Regions.garage_intake_press, 3).transform.localPosition = new Vector3(startX + width * index, 48, -2f + index++  * 0.1f);
		CreateItem(CarAssembly.Nitro, R.Garage_Regions.garage_nitrous, R.Garage_Regions.garage_nitrous_press, 4).transform.localPosition = new Vector3(startX + width * index, 48, -2f + index++   * 0.1f);
		CreateItem(CarAssembly.GearBox, R.Garage_Regions.garage_gearbox, R.Garage_Regions.garage_gearbox_press, 5).transform.localPosition = new Vector3(startX + width * index, 48, -2f + index++   * 0.1f);
		CreateItem(CarAssembly.Tires, R.Garage_Regions.garage_tire, R.Garage_Regions.garage_tire_press, 6).transform.localPosition = new Vector3(startX + width * index, 48, -2f +  index++  * 0.1f);
		
		// Runs after the keys are created, so the GameUI layer reaches them as well as the bar.
		OperatorUtil.SetLayer(transform, LayerMask.NameToLayer("GameUI"));

		InitTouch();

    }
	
	private void Start()
	{
		// Start runs after Awake has built the keys, so the bar stays hidden until Show is called.
		gameObject.SetActive(false);
	}
	
	private void Select(CarAssembly assembly)
	{
		GarageController.SelectAssembly(assembly);
		
		// Every key except the chosen one is unselected, so only one part stays selected.
		foreach (var item in _softKeys.Keys)
		{
			if(item != assembly)
			{
				_softKeys[item].UnSelect();
			}
		}
	}
	
	private void NotifyUpAll(TouchWrapper wrapper)
	{
		foreach (var item in _softKeys.Values)
		{
			item.touchableObject.NotifyUp(wrapper);
		}
	}
	
	private GarageSoftKey CreateItem(CarAssembly assembly, string normalImage, string pressImage, int index)
	{
		var softkey = ((GameObject)Instantiate(PrefabSoftKey)).GetComponent<GarageSoftKey>();
		var normal = GarageAssetManager.LoadImage(normalImage);
		var press = GarageAssetManager.LoadImage(pressImage);
		softkey.Initialize(normal, press);
		softkey.transform.parent = transform;
		softkey.text = StringConfig.GetString(partDesc[index]);
		// The delegate captures this call's assembly and index, so each key reports its own part
		// and description.
		softkey.delegateOnStatus += delegate(bool isChoose)
		{
			if(isChoose)
				{
					Select(assembly);
					_descriptionBar.Description = StringConfig.GetString(partDetail[index]);
				}
		};
		// Dictionary.Add throws if the same assembly is added a second time.
		_softKeys.Add(assembly, softkey);
		return softkey;
	}
	
	private void InitTouch()
	{
		touchableObject.SetDownEvent(delegate(TouchWrapper wrapper)
		{
			_execute = true;
			_isMove = false;
		});
		
		touchableObject.SetMoveEvent(delegate(TouchWrapper wrapper)
		{
			if(_execute)
			{
				// Once the finger has moved more than 5 units sideways from where it started, all
				// keys are released a single time, so the drag does not also count as a key press.
				if(Mathf.Abs(wrapper.CurPosition.x - wrapper.StartPosition.x) > 5 && _isMove == false)
				{
					this.NotifyUpAll(wrapper);
					_isMove = true;
				}
				
				if(wrapper.DeltaPosition.x > 0)
				{
					// Rightward drags stop when the first key's left edge is 5 units left of the
					// bar's left edge. For example, with the bar's xMin at -400 and the key's xMin
					// at -450, delta is 45: a drag of 10 moves 10, and a drag of 60 moves only 45.
					float delta = this.rectangle.worldRect.xMin - 5 - this.leftItem.rectangle.worldRect.xMin;
					if(delta > wrapper.DeltaPosition.x)
					{
						this.MoveChildren(wrapper.DeltaPosition.x);
					}
					else
					{
						this.MoveChildren(delta);
					}
				}
				else if(wrapper.DeltaPosition.x < 0)
				{
					// This is the mirror case: the last key's right edge stops 5 units right of
					// the bar's right edge.
					float delta = this.rectangle.worldRect.xMax + 5 - this.rightItem.rectangle.worldRect.xMax;
					if(delta < wrapper.DeltaPosition.x)
					{
						this.MoveChildren(wrapper.DeltaPosition.x);
					}
					else
					{
						this.MoveChildren(delta);
					}
				}
			}
		
		});
		
		touchableObject.SetUpEvent(delegate()
		{
			// Ends the drag, so later move events do nothing until a new touch down.
			_execute = false;
		});
	}
	
	//然后显示出来
	public void Show(CarAssembly assembly = CarAssembly.Body)
	{
		_descriptionBar.Show();
		gameObject.SetActive(true);
		Vector3 position = ((Camera2D)Camera2D.Instance).FitPosition(new Vector3(0,-240,-1f));
		iTween.MoveTo(gameObject,iTween.Hash("islocal",true,"position",position,"time",_time));
		// An assembly that has no key in _softKeys makes the dictionary lookup throw.
		_softKeys[assembly].Select();
	}
	
	private void MoveChildren(float offsetX)
	{
		foreach (var item in _softKeys.Values)
        {
			// Every key moves by the same offset, so the spacing set in Awake is kept.
			item.transform.localPosition = item.transform.localPosition + new Vector3(offsetX, 0, 0);
        }
	}
	
	private GarageSoftKey rightItem
	{
		get{
		// Relies on child order matching creation order, because CreateItem parents the keys here
		// one after another.
		return base.transform.GetChild(this.transform.childCount - 1).GetComponent<GarageSoftKey>();
		}
	}
	private GarageSoftKey leftItem
	{
		get{
			return base.transform.GetChild(0).GetComponent<GarageSoftKey>();
		}
	}
	
	private void OnHideComplete()
	{
		gameObject.SetActive(false);
	}
	
	//然后隐藏
	public void Hide()
	{
		_descriptionBar.Hide();
		Vector3 position = ((Camera2D)Camera2D.Instance).FitPosition(new Vector3(0,-348,-1f));
		// iTween calls OnHideComplete by name on this object, so renaming that private method
		// would leave the bar active after it hides.
		iTween.MoveTo(gameObject, iTween.Hash("islocal",true,"position",position,"time",_time,"oncomplete","OnHideComplete"));
	}
}
