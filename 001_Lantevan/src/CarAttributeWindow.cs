/*
 * Builds and slides the car attribute panel. OnCreate creates four CarAttributeItem rows (power,
 * weight, grip, gearbox) from a prefab and a TPanelView child. It then parks the panel hidden at x
 * -660. Callers fill the rows through the item properties and set the brand, logo text, message
 * and achievements through write-only properties. Show, ShowToMaster and Hide move it with iTween.
 * OnCreate must run first, since every row property and DisableTrending read the fields it fills.
 */
using UnityEngine;

public class CarAttributeWindow : MonoBehaviour {
	
	public GameObject PrefabAttributeItem;
	CarAttributeItem _powerItem;
	CarAttributeItem _weightItem;
	CarAttributeItem _gripItem;
	CarAttributeItem _gearBoxItem;
	
	public GameObject appreciate;
	
	[SerializeField]
	BrandLogoView _BrandLogoView;
	
	[SerializeField]
	NativeTextSprite _LogoText;
	
	[SerializeField]
	NativeTextSprite _MessageText;
	
	[SerializeField]
	GameObject TPanelPrefab;
	
	TPanelView _tPanelView;
	
	float _defaultMoveTime = 1.0f;
	
	// The shown car's top power, weight and grip, set when the displayed car changes.
	[System.NonSerialized] public int maxPower;
	[System.NonSerialized] public int maxWeight;
	[System.NonSerialized] public int maxGrip;
	
	/// <summary>
	/// Rows are stacked at y 22, -17, -53 and -89. Power and grip treat a rise as green, while
	/// weight and gearbox treat a rise as red.
	/// </summary>
	public void OnCreate(){
		_powerItem = CreateItem( StringConfig.GetString( "LabelPower" ), 0, new Vector3( -0.0f,   22.0f, -1 ) );
		_powerItem.SetTrendingType( CarAttributeItem.TrendingType.UpGreenDownRed );
		_weightItem = CreateItem( StringConfig.GetString( "LabelWeight" ), 0, new Vector3( -0.0f,  -17.0f, -1 ) );
		_weightItem.SetTrendingType( CarAttributeItem.TrendingType.UpRedDownGreen );
		
		_gripItem = CreateItem( StringConfig.GetString( "LabelGrip" ), 0, new Vector3( 	-0.0f, -53.0f, -1 ) );
		_gripItem.SetTrendingType( CarAttributeItem.TrendingType.UpGreenDownRed );
		_gearBoxItem = CreateItem( StringConfig.GetString( "LabelGearbox" ), 0, new Vector3( -0.0f, -89.0f, -1 ) );
		_gearBoxItem.SetTrendingType( CarAttributeItem.TrendingType.UpRedDownGreen );
		_tPanelView = ( Instantiate( TPanelPrefab ) as GameObject ).GetComponent<TPanelView>();
		_tPanelView.transform.parent = transform;
		_tPanelView.transform.localPosition = new Vector3( 38, 129, -4 );
		
		// The panel starts inactive and off to the left. Show or ShowToMaster reactivates it
		// before tweening it in.
		gameObject.SetActive( false );
		
		transform.localPosition = new Vector3( -660, 20, -1 );
	}
	void OnDestroy(){
	}
	
	CarAttributeItem CreateItem( string name, int value, Vector3 localPos ){
		GameObject obj = Instantiate( PrefabAttributeItem ) as GameObject;
		
		// The row is parented before its localPosition is set, so the position is relative to this
		// panel.
		obj.transform.parent = transform;
		
		CarAttributeItem item = obj.GetComponent<CarAttributeItem>();
		item.SetName( name );
		
		item.transform.localPosition = localPos;
		return item;
	}
	
	/// <summary>
	/// Passing 0,0 to each row hides its trend strip and value.
	/// </summary>
	public void DisableTrending(){
		_gripItem.SetTrending( 0, 0 );
		_weightItem.SetTrending( 0, 0 );
		_gearBoxItem.SetTrending( 0, 0 );
		_powerItem.SetTrending( 0, 0 );
	}
	
	public TPanelView tPanelView {
		get{
			return _tPanelView;
		}
	}
	
	public CarAttributeItem gripItem {
		get{
			return _gripItem;
		}
	}
	
	public CarAttributeItem weightItem{
		get{
			return _weightItem;
		}
	}
	
	public CarAttributeItem gearBoxItem{
		get{
			return _gearBoxItem;
		}
	}
	
	public CarAttributeItem powerItem{
		get{
			return _powerItem;
		}
	}
	
	public int achievements {
		set{
			// Writes to the "Number" child of the appreciate object, which must exist.
			appreciate.transform.Find("Number").GetComponent<NativeTextSprite>().text = value.ToString();
		}
	}
	
	public bool ShowAchievements {
		set{
			appreciate.SetActive( value );
		}
	}
	
	public string brandLogo{
		set{
			_BrandLogoView.brandName = value;
		}
	}
	
	public string LogoText {
		set{
			// Text is limited to a width of 120.
			_LogoText.SetTextWithLimitWidth( value, 120 );
		}
	}
	
	public string message {
		set{
			_MessageText.text = value;
		}
	}
	
	public void Hide(){
		// The tween moves from wherever the panel is to x -630 over _defaultMoveTime. iTween then
		// sends OnHideComplete to this object, which deactivates it.
		iTween.MoveTo( gameObject, iTween.Hash(
			"position",new Vector3( -630,20,-2 ),
			"islocal", true,
			"time", _defaultMoveTime,
			"oncomplete", "OnHideComplete"
		) );
	}
	
	void OnHideComplete(){
		gameObject.SetActive( false );
	}
	
	public void Show(){
		gameObject.SetActive( true );
		// Activation comes first, because an inactive object would not run the tween.
		iTween.MoveTo( gameObject, iTween.Hash(
			"position", new Vector3( -330, 20, -2 ),
			"islocal", true,
			"time", _defaultMoveTime
		) );
	}
	
	public void ShowToMaster(){
		gameObject.SetActive( true );
		// Moves to a different spot, (-227,0), twice as fast as Show.
		iTween.MoveTo( gameObject, iTween.Hash(
			"position", new Vector3( -227, 0, -2 ),
			"islocal", true,
			"time", 0.5f
		) );
	}
}
