/*
 * Builds one tab of the car booth list, with one touchable item per car in the collection that
 * matches the tab index. Initialize creates the items, then pads the row with blank items up to
 * seven, and shows the tab's mark when any car is on sale or new. Clicking an item passes its car
 * to the stored callback and moves the highlight there. The highlight is a static sprite shared by
 * every tab, so only one item across all tabs is highlighted at a time. Select and UnSelect switch
 * the tab's look and show or hide its list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(TouchableObject))]
public class BoothListTab : BaseMonoBehaviour
{
    public GameObject itemCarPrefab;
    public TextureRegion normalTexture;
    public TextureRegion selectedTexture;
    public NativeTextSprite tabText;
    [SerializeField]
    private Sprite newOrSaleMark;
    [SerializeField]
    private UILandscapeListDefalutController listCars;
    private int tabIndex;
    private Action<CarDataObject> callbackOnSelected;
    private List<GameObject> itemList = new List<GameObject>();
    /// <summary>
    /// Static, so it holds the one highlighted item background across every tab instance. It is
    /// cleared in OnDestroy.
    /// </summary>
    private static Sprite selectedItemBackground;

    #region Initialize
    /// <summary>
    /// The i argument is both the collection to read and the tab's slot, which Select and UnSelect
    /// use for positioning. Call this before Select or UnSelect, because they read tabIndex.
    /// </summary>
    public void Initialize(int i, Action<CarDataObject> callbackOnSelected = null)
    {
        this.tabIndex = i;

        listCars.blockedBack = true;
        // When the list starts to scroll, NotifyTouchUp is sent to every item in the container, so
        // a press on an item does not outlast the drag.
        listCars.delegateOnMoveStart += (touchWrapper) =>
        {
            for (int j = 0; j < listCars.container.itemCount; j++)
            {
                listCars.container[j].BroadcastMessage("NotifyTouchUp", touchWrapper);
            }
        };

        CarDataCollection carDataCollection = GameConfig.Instance.carOption;
        int colCount = carDataCollection.Count((CarDataCollection.Collection)i);
        bool saleFlag = false;
        bool newFlag = false;
        for (int j = 0; j < colCount; j++)
        {
            CarDataObject data = carDataCollection.FindByIndex((CarDataCollection.Collection)i, j);
            bool sale = DiscountController.HasCarSale((short)data.carId);
            // A car counts as new when the push-claim lookup returns a non-null entry for its id.
            bool newCrap = (PushClaimController.GetNewCarProclaim(data.carId) != null) ? true : false;
            CreateItem(data, j, sale, newCrap);

            if (sale) saleFlag = true;
            if (newCrap) newFlag = true;
        }

        // The tab mark is shown when at least one car in this collection is on sale or new.
        if (saleFlag || newFlag) showNewOrSale = true;
        else showNewOrSale = false;

        // Pads the row to seven slots with blank items. For example, with 4 cars, blank items take
        // indexes 4, 5 and 6. With 7 or more cars, no padding is added.
        if (colCount < 7)
        {
            for (int j = colCount; j < 7; j++)
            {
                CreateItem(null, j);
            }
        }

        // The label is one-based, so tab index 0 shows "T1".
        tabText.text = "T" + (i + 1);
        // This is stored after the items are built. That is fine because the click lambdas read
        // the field only when a click happens.
        this.callbackOnSelected = callbackOnSelected;

        touchableObject.SetDownEvent(() => true);
    }

    /// <summary>
    /// Item index sets the item's place in the row. A null data argument makes a blank filler item,
    /// which has no badges, no brand text or logo and no touch events.
    /// </summary>
    void CreateItem(CarDataObject data, int index, bool isSale = false, bool isNew = false)
    {
        var carData = data;
        int itemIndex = index;

        var item = Instantiate(itemCarPrefab) as GameObject;
        itemList.Add(item);
        var bgSale = item.transform.Find("Sale");
        var bgNew = item.transform.Find("New");

        string brandName = string.Empty;

        if (carData != null)
        {
            brandName = carData.brandName;
            bgNew.gameObject.SetActive(isNew);
            // A new car shows only the New badge, even when it is also on sale.
            if (isNew)
                bgSale.gameObject.SetActive(false);
            else
                bgSale.gameObject.SetActive(isSale);
        }
        else
        {
            bgSale.gameObject.SetActive(false);
            bgNew.gameObject.SetActive(false);
        }

        var brandNameSprite = item.transform.Find("Name").GetComponent<NativeTextSprite>();
        brandNameSprite.SetTextWithLimitWidth(brandName, 250);

        var logo = item.transform.Find("Logo").GetComponent<BrandLogoView>();
        if (carData != null)
            logo.brandName = carData.brandName;

        item.transform.parent = listCars.transform;
        // Items are spaced 123 units apart and step 0.1 lower in z per index. For example, index 2
        // goes to (246, 0, -1.2).
        item.transform.localPosition = new Vector3(123 * itemIndex, 0, -1 - 0.1f * itemIndex);

        listCars.container.AddItem(item.GetComponent<UIContainerItem>());

        var touchable = item.GetComponent<TouchableObject>();
        var over = item.transform.Find("BG").GetComponent<Sprite>();

        touchable.rectangle.size = new Vector2(138.6f, 86f);
        if (carData != null)
        {
            // The down handler returns false while marking the item view valid. The up handler
            // clears it again.
            touchable.SetDownEvent(() =>
            {
                item.GetComponent<BoothListItemView>().isValid = true;
                return false;
            });
            touchable.SetUpEvent(() => { 
                item.GetComponent<BoothListItemView>().isValid = false; 
            });

            // A click hands the car to the callback, then moves the shared highlight to this
            // item's BG sprite.
            touchable.SetClickEvent(() =>
            {
                callbackOnSelected(carData);

                SelectItem(itemIndex, over);
                AudioController.PlayTabClick();
            });

            // During Initialize, the item for the car already on display gets the highlight,
            // without firing the callback.
            if (carData.carId == BoothController.displayCar)
            {
                SelectItem(itemIndex, over);
            }
        }
    }
    #endregion

    public bool touchesEnabled
    {
        get { return touchableObject.IsTouchEnable; }
        // Turning touches off also swaps the tab sprite to a greyscale shader. Turning them on
        // restores the normal shader.
        set
        {
            touchableObject.IsTouchEnable = value;

            if (value)
                sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
            else
                sprite.ChangeShaderTo("DragRacing/GreyScale");
        }
    }

    void OnDestroy()
    {
        // Clearing the static here means a later tab never tries to reset a background that
        // belongs to destroyed objects.
        selectedItemBackground = null;
    }

    /// <summary>
    /// Resets the previous highlight, if any, to the normal texture, then sets the target to the
    /// selected texture. The item index is not used.
    /// </summary>
    void SelectItem(int itemIndex, Sprite target)
    {
        if (selectedItemBackground != null)
        {
            selectedItemBackground.SetImageRegion(normalTexture);
        }

        selectedItemBackground = target;
        target.SetImageRegion(selectedTexture);
    }
    
    public void Select()
    {
        this.sprite.SetImageRegion(BoothAssetManager.LoadImage("booth_tab1"));
        // The selected tab sits at x = -372 + 123 * index and at z = -4, in front of the
        // unselected tabs. For example, index 1 goes to x = -249.
        transform.localPosition = new Vector3(-372 + 123 * tabIndex, 63, -4);

        // The list is placed 64 units below the tab and 3 units further back in world space, then
        // shown.
        listCars.transform.position = new Vector3(0, transform.position.y - 64, transform.position.z + 3);
        listCars.gameObject.SetActive(true);

        tabText.transform.localPosition = new Vector3(0, 15, -1);
        tabText.transform.localScale = new Vector3(1, 1, 1);

        tabText.textMesh.useGradient = false;
        tabText.textMesh.Color = new Color(129f / 255f, 204f / 255f, 228f / 255f);

        var theme = newOrSaleMark.transform;
        theme.localScale = new Vector3(1.2f, 1.2f, 1);
        theme.localPosition = new Vector3(53, -6, 1);

        // Touch clip bounds are refreshed last, after the list has been moved and activated.
        UpdateChildrensTouchClipBounds();
    }

    public void UnSelect()
    {
        this.sprite.SetImageRegion(BoothAssetManager.LoadImage("booth_tab2"));
        // Unselected tabs sit at x = -367 + 123 * index. Their z steps back by 0.1 per index.
        transform.localPosition = new Vector3(-367 + 123 * tabIndex, 60, -3.5f + 0.1f * tabIndex);

        listCars.gameObject.SetActive(false);

        tabText.transform.localPosition = new Vector3(0, 9, -1);
        tabText.transform.localScale = new Vector3(0.6f, 0.72f, 1);

        tabText.textMesh.useGradient = true;
        tabText.textMesh.topColor = new Color(18f / 255f, 131f / 255f, 209f / 255, 1);
        tabText.textMesh.botColor = new Color(18f / 255f, 99f / 255f, 156f / 255, 1);
        tabText.textMesh.ApplyGradient();

        var theme = newOrSaleMark.transform;
        theme.localScale = new Vector3(1, 1, 1);
        theme.localPosition = new Vector3(49, -7, -2);
    }

    /// <summary>
    /// This also covers the blank filler items, which are in itemList as well.
    /// </summary>
    public void DisableAllCarItemsTouch()
    {
        foreach (var item in itemList)
        {
            var touchable = item.GetComponent<TouchableObject>();
            touchable.IsTouchEnable = false;
        }
    }

    public bool showNewOrSale { set { newOrSaleMark.gameObject.SetActive(value); } }

    public void UpdateChildrensTouchClipBounds()
    {
        listCars.container.UpdateChildrensTouchClipBounds();
    }


}
