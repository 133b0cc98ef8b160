/*
 * Shows the order summary for a car design, with one entry for the paint color and one for the
 * decal. The save button is enabled only when either entry differs from what is already equipped.
 * Show slides the panel in and looks up the settings of the color and decal currently chosen in
 * the order recorder. SetColorItem and SetDecalItem create each entry on first use, pick its
 * status and price, and refresh the save button. Closing an entry restores the recorded choice and
 * redraws it as owned and free. A decal on sale shows the original-price panel with a sale label
 * and a countdown that removes the sale when it ends.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;

public class GarageOrderList : MonoBehaviour
{

    public GameObject PrefabOrderItem;
	
	//保存按钮
	private Sprite spriteBtnSave;
	//二级页面背景
	private TouchableObject tArrowDownBg;
	//颜色
	private DesignOrderItem ColorItem;
	//贴花
	private DesignOrderItem DecalItem;
	//保存所有的DesignOrderItem子项
	private List<DesignOrderItem> DesignOrderItems = new List<DesignOrderItem>();
	//贴花促销与否标记
	private bool decalWithBonus = false;

	float timeUsed = 0.5f;
	float delay= 0.3f;
	/// <summary>
	/// 颜色\贴花的选择面板
	/// </summary>
	[SerializeField]
	ColorDesignBox cdBox;
	[SerializeField]
	DecalDesignBox  ddBox;
	/// <summary>
	/// 贴花优惠面板
	/// </summary>
	[SerializeField]
	DecalBonusPanelView dbpv;
	/// <summary>
	/// 箭头上指。。。
	/// </summary>
	[SerializeField]
	Sprite arrowUp;
	//是否保存了颜色
	bool colorItemAdded=false;
	//是否保存贴花
	bool decalItemAdded = false;
	[SerializeField]
	AwardView avColorAward;
	[SerializeField]
	GameObject goOriginalPrice;
	[SerializeField]
	GameObject goSaleLabelPrefab;
	SaleLabelView sv;
	[SerializeField]
	GameObject goSaleTimeCountViewPrefab;
	SaleTimeCountView stcv;
	#region Unity Callback
    private void Awake()
    {
		tArrowDownBg = arrowUp.GetComponent<TouchableObject>();
		tArrowDownBg.SetDownEvent (delegate() {
			return true;
		});
		spriteBtnSave = transform.Find ("OK").GetComponent<Sprite>();
		transform.Find ("OK/Text").GetComponent<NativeTextSprite> ().text = StringConfig.GetString ("LabelSave");
		//确认整个设计
		spriteBtnSave.touchableObject.SetClickEvent( delegate() {
			GarageController.ConfirmDesign();
		});
		// The sale label and countdown are built once here and parented to the original-price
		// panel, so toggling goOriginalPrice shows or hides them together.
		sv = ((GameObject)GameObject.Instantiate(goSaleLabelPrefab)).GetComponent<SaleLabelView>();
		sv.transform.parent = goOriginalPrice.transform;
		sv.transform.localScale = new Vector3(0.8f,0.8f,1f);
		sv.transform.localPosition = new Vector3(67.5f,-8.5f,-1);
		
		sv.isHalf = true;

		stcv = ((GameObject)GameObject.Instantiate(goSaleTimeCountViewPrefab)).GetComponent<SaleTimeCountView>();
		stcv.transform.parent = goOriginalPrice.transform;
		stcv.transform.localScale = new Vector3(0.8f,0.8f,1f);
		stcv.transform.localPosition = new Vector3(-75f,-20f,-1);

		//添加delegate
		CustomizeOrderRecoder.delegateOnColorAndDecalDone += OnColorAndDecalDone;
    }
	private void OnDestroy()
	{
		CustomizeOrderRecoder.delegateOnColorAndDecalDone -= OnColorAndDecalDone;
	}
	void Start () {
		
		// Start runs after Awake, parks the panel at the fitted (530, -110) position and hides it
		// until Show.
		Vector3 vector2d = Camera2D.Instance.FitPosition( new Vector3(530f,-110f,-1));
		transform.localPosition = vector2d;
		
		gameObject.SetActive (false);
	}
	#endregion

	#region Create Item
	private void CreateColorItem()
    {
		DesignOrderItem item =
            ((GameObject)GameObject.Instantiate(PrefabOrderItem)).GetComponent<DesignOrderItem>();
        item.transform.parent = transform;
        item.transform.localPosition = new Vector3(0f, 0f, 0f);
        item.transform.localScale = new Vector3(1f, 1f, 1f);

		item.iconRegion = GarageAssetManager.LoadImage ("color_label");
		// Closing the color entry undoes the color choice in the recorder and moves the box's
		// selection frame back. It then redraws the entry as owned, in dollars, at price 0.
		item.SetCloseEvent (delegate() {
			CustomizeOrderRecoder.RestoreColor();
			cdBox.SelectedFrameGoBack();
			SetColorItem(CustomizeOrderRecoder.NewColor,true,PurchaseType.Dollar,0);
		});
		ColorItem =item;
	}

	private void CreateDecalItem()
    {
        DesignOrderItem item =
            ((GameObject)GameObject.Instantiate(PrefabOrderItem)).GetComponent<DesignOrderItem>();

        item.transform.parent = transform;
        item.transform.localPosition = new Vector3(0f, 0f, 0f);
        item.transform.localScale = new Vector3(1f, 1f, 1f);
        DecalItem = item;
    }
    #endregion

	public void OnColorAndDecalDone(Color color,int decalId)
	{
		// Both entries must already exist here. Marking both Equiped turns the save button grey
		// and untouchable.
		ColorItem.item_status = DesignOrderItem.Status.Equiped;
		DecalItem.item_status = DesignOrderItem.Status.Equiped;

		UpdateSaveButtonStatus ();
	}
	private bool isSaveBtnATouchableObject
	{
		// This property only has a setter. True restores the normal shader and enables touch;
		// false swaps to greyscale and disables touch.
		set{
			if(value){
				spriteBtnSave.ChangeShaderTo ("Lantevan2D/UnlitTransparentVertexColor");
				spriteBtnSave.touchableObject.IsTouchEnable = true;
			}else{
				spriteBtnSave.ChangeShaderTo ("DragRacing/GreyScale");
				spriteBtnSave.touchableObject.IsTouchEnable = false;
			}
		}
	}

	#region Public Interface to Set Item's Properties
	public void SetColorItem(Color itemColor,bool equiped, PurchaseType purchaseType,int price)
	{
		if (ColorItem == null)
		{
			CreateColorItem();
		}

        // The order of checks matters. An unmodified color is always Equiped whatever the
        // arguments say; otherwise it is Owned, then Free for price 0, and NotFree in all other
        // cases.
        if (CustomizeOrderRecoder.IsColorModified == false)
        {
            ColorItem.item_status = DesignOrderItem.Status.Equiped;
        }
        else if (equiped)
        {
            ColorItem.item_status = DesignOrderItem.Status.Owned;
        }
        else if (price == 0)
        {
            ColorItem.item_status = DesignOrderItem.Status.Free;
        }
        else
        {
            ColorItem.item_status = DesignOrderItem.Status.NotFree;
        }
		ColorItem.itemColor = itemColor;
		ColorItem.itemPurchaseType = purchaseType;
		ColorItem.itemSaleRate = 1.0f;
		// The price is scaled by the profile modifier and rounded up, so 15 at 0.9 gives 13.5 and
		// shows 14. The color entry never carries a sale.
		ColorItem.itemPurchasePrice = Mathf.CeilToInt((float)(price*UserProfile.instance.PriceModify));
	
		if (colorItemAdded == false) {
			DesignOrderItems.Add (ColorItem);
			colorItemAdded = true;
		}
		UpdateSaveButtonStatus ();
	}

	public void SetDecalItem (int decalId, bool equiped, PurchaseType purchaseType,int price,double sale,int CarvalPointsNeeded,int denominator)
	{
		int decalIdCached = decalId;
		// A sale rate below 1 means a discount; for example, 0.7 is 30% off. An owned decal never
		// gets the sale layout.
		bool bonusEquiped = sale < 1;

		if (DecalItem == null) {
			CreateDecalItem ();
		}
		if (equiped) {	//如果已经拥有，则关闭livebonus
			HandleDecalSale (DecalItem,false);
		} else {
			HandleDecalSale (DecalItem,bonusEquiped);
		}
		//这里重置贴花的状态
		goOriginalPrice.SetActive (false);
		if (!CustomizeOrderRecoder.IsDecalModified) { //如果不需要保存，显示已经装备
			DecalItem.item_status = DesignOrderItem.Status.Equiped;
		} else if (equiped) {	//如果已经拥有则第二级
			DecalItem.item_status = DesignOrderItem.Status.Owned;
		} else if (bonusEquiped) {	//如果有促销，则前面有黄色的框
			DecalItem.item_status = DesignOrderItem.Status.Sale;
			goOriginalPrice.SetActive (true);
			// The countdown lasts denominator seconds, and when it expires the sale is removed for
			// the id captured above. The sale label then shows the discount fraction, which is 0.3
			// for a sale of 0.7.
			StartTimeCount (TimeSpan.FromSeconds(denominator) ,delegate() {
				DiscountController.RemoveDecalSale(decalIdCached);
			});
			sv.saleRatio = 1 - sale;
		} else if (price == 0) {	//如果不花钱就是免费。3级页面
			DecalItem.item_status = DesignOrderItem.Status.Free;
		} else {
			DecalItem.item_status = DesignOrderItem.Status.NotFree;	//如果需要花钱则第二，主页面
		}
		// A negative id means no decal. The icon is cleared and the award shows 0, while the
		// purchase type, sale rate and price keep their previous values.
		if (decalIdCached < 0) {	//也需要处理有没有贴花
			DecalItem.SetIconToNoDecal ();
			avColorAward.Type = AwardType.Dollor;
			avColorAward.Value = 0;
		}else{
							//需要处理贴花图
			DecalManager.LoadDecalUIAsync(decalIdCached ,delegate(TextureRegion iconRegion) {
				DecalItem.iconRegion = iconRegion;
			});
			
			DecalItem.itemPurchaseType = purchaseType;
			DecalItem.itemSaleRate = sale;
			DecalItem.itemPurchasePrice = Mathf.CeilToInt((float)(price*UserProfile.instance.PriceModify));
			avColorAward.Type = AwardType.Dollor;
			avColorAward.Value = CarvalPointsNeeded;
		}

		if (decalItemAdded == false) {	//保证只添加一次
			DesignOrderItems.Add(DecalItem);
			decalItemAdded = true;
		}
		// Layout runs after HandleDecalSale has set decalWithBonus, so the entry sits at the sale
		// height or the normal height.
		Layout ();

		UpdateSaveButtonStatus ();
	}

	private void UpdateSaveButtonStatus()
	{
		//能保存必须有贴花和颜色中的任意一个不是保持
		if((ColorItem==null||ColorItem.item_status==DesignOrderItem.Status.Equiped)
		   && (DecalItem==null ||  DecalItem.item_status ==DesignOrderItem.Status.Equiped))
		{
			isSaveBtnATouchableObject = false;
		}else{
			isSaveBtnATouchableObject = true;
		}

	}
	#endregion

	#region Public Interface
	public void Show(List<ColorDesignBox.ColorItemSetting> liColor, List<DecalDesignBox.DecalItemSetting> liDecal)
	{
		gameObject.SetActive(true);
		// Stopping coroutines cancels a pending _Hide, so it cannot deactivate the panel after it
		// has been shown again.
		StopAllCoroutines ();
		iTween.MoveTo (gameObject, iTween.Hash("islocal",true,"position",new Vector3(320f,transform.localPosition.y,transform.localPosition.z),
		                   "time",timeUsed,"delay",(float)delay));
		
		ColorDesignBox.ColorItemSetting colorSetting = new ColorDesignBox.ColorItemSetting();
		DecalDesignBox.DecalItemSetting decalSetting = new DecalDesignBox.DecalItemSetting();
        // If no list entry matches the recorder's current choice, the default-constructed setting
        // is passed on unchanged.
        for (int i = 0; i < liColor.Count; i++)
        {
			if(liColor[i].c == CustomizeOrderRecoder.NewColor){
				colorSetting = liColor[i];
				break;
			}

        }

        for (int i = 0; i < liDecal.Count; i++)
        {
            if (liDecal[i].DecalID == CustomizeOrderRecoder.NewDecal)
            {
				decalSetting = liDecal[i];
                break;
            }

        }
		SetColorItem(colorSetting.c, colorSetting.checkmarkStatus, colorSetting.PriceType, colorSetting.ExchangeDiamond);
		// The decal's HotIndex is passed as the award points, and RarityIndex as the countdown
		// seconds.
		SetDecalItem(decalSetting.DecalID, decalSetting.OwnedStatus, decalSetting.PriceType, decalSetting.ExchangeDiamond,decalSetting.DiscountRate,decalSetting.HotIndex,decalSetting.RarityIndex);

	}

	private void Layout()
	{

		// In sale mode the decal entry sits 5.5 higher, at y 114 instead of 108.5, matching the
		// award view's move from 141.5 to 147.
		if (decalWithBonus == false) {//促销看界面安排
			ColorItem.transform.localPosition = new Vector3 (0f, 70f, -1f);
			DecalItem.transform.localPosition = new Vector3 (0f, 108.5f, -1f);
		}else{
			ColorItem.transform.localPosition = new Vector3 (0f, 70f, -1f);
			DecalItem.transform.localPosition = new Vector3 (0f, 114f, -1f);
		}
	}

	/// <summary>
	/// Removes an entry from the list and clears its added flag so that the next setter adds it
	/// again. Any entry that is not ColorItem is treated as the decal.
	/// </summary>
	private void DeleteItem(DesignOrderItem item)
	{
		DesignOrderItems.Remove (item);
		if (item == ColorItem) {
			colorItemAdded = false;
		} else {
			decalItemAdded = false;
		}
		item.gameObject.SetActive (false);

		Layout ();
	}

	public void Hide()
	{
		// Stopping everything first means a new hide restarts cleanly instead of overlapping an
		// earlier show or hide.
		StopAllCoroutines ();
		StartCoroutine (_Hide ());
	}

	IEnumerator _Hide()
	{
		iTween.MoveTo (gameObject, iTween.Hash("islocal",true,"position",new Vector3(530f,transform.localPosition.y,transform.localPosition.z),
		                   "time",timeUsed));
		// Waits exactly the 0.5 s tween time before deactivating.
		yield return new WaitForSeconds(timeUsed);
		gameObject.SetActive (false);
	}

	#endregion

    #region Special Situation
	private void InitOrderList_Normal()
	{
		decalWithBonus = false;
		avColorAward.transform.localPosition = new Vector3(5f,141.5f,-1);
		
	}
	/// <summary>
	/// Sales the view.初始化贴花促销
	/// </summary>
	private void InitOrderList_Sale()
	{
		decalWithBonus = true;
		avColorAward.transform.localPosition = new Vector3(5f,147f,-1);
	}

	/// <summary>
	/// Handles the decal sale.控制贴花促销
	/// </summary>
	private void HandleDecalSale(DesignOrderItem item ,bool equipedBonus)
	{
		// Switches the layout flag and award position between sale and normal, then replaces the
		// decal entry's close handler, which captures whether a sale was shown.
		if (equipedBonus) {	//第一级页面的特殊处理。在第一级，如果贴花有促销，需要更换背景
			InitOrderList_Sale();
			
		} else {	//恢复到初始状态
			InitOrderList_Normal();
		}
		// On close, the sale layout is undone, the decal choice restored and the box frame moved
		// back. The entry is then redrawn as owned and free, with sale rate 1 and a zero
		// countdown, which calls this method again with no sale.
		item.SetCloseEvent(delegate {
			if(equipedBonus == true){
				InitOrderList_Normal();
				
			}
			
			CustomizeOrderRecoder.RestoreDecal();
			ddBox.SelectedFrameGoBack();
			
			SetDecalItem(CustomizeOrderRecoder.NewDecal,true,PurchaseType.Dollar,0,1.0f,0,0);
		});
	}
	/// <summary>
	/// Starts to time things.启动倒计时
	/// </summary>
	/// <param name="ts">Time span.</param>
	/// <param name="func">Func.</param>
	private void StartTimeCount(TimeSpan ts,Action func)
	{
		//开启计数
		stcv.StartTimeCount (ts, func);
	}
	#endregion

	
}
