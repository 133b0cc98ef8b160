/*
 * Builds and keeps up a scrolling list of gift-package offers. On Awake it subscribes to package
 * removal, clears expired packages and adds one item view for each remaining package. Each item
 * runs a countdown whose expiry asks GiftPackageController to remove that package. Removals
 * reported through delegateOnPackageRemoved are matched by Id and taken out of both packageItems
 * and the list container. The container's child-removed callback then destroys the GameObject.
 * Show restarts every countdown from the controller's remaining time.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopPackagePanelView : MonoBehaviour
{
    [SerializeField]
    private GameObject packageItemPrefab;
    [SerializeField]
    private UILandscapeListDefalutController listContainer;

    /// <summary>
    /// Mirrors the items placed in the container; RemoveItem and RemoveAll change both together so
    /// they stay in step.
    /// </summary>
    private List<ShopPackageItemView> packageItems = new List<ShopPackageItemView>();

    void Awake()
    {
        GiftPackageController.delegateOnPackageRemoved += OnPackageRemoved;

        listContainer.container.delegateOnChildRemoved += OnContainerItemRemoved;
        // When the list starts moving, every container child gets NotifyTouchUp with the touch,
        // delivered by BroadcastMessage to the child and all its descendants.
        listContainer.delegateOnMoveStart += (touch) => {
            for (int i = 0; i < listContainer.container.itemCount; i++)
            {
                listContainer.container[i].BroadcastMessage("NotifyTouchUp", touch);
            }
        };
        
        // With no package data nothing is added and the list stays empty.
        if (GiftPackageController.packages != null)
        {
            // Expired packages are dropped before the loop, so no item is built for them.
            GiftPackageController.RemoveAllTimeOverPackages();
            var packages = GiftPackageController.packages.packages;
            for (int i = 0; i < packages.Count; i++)
            {
                AddItem(packages[i]);
            }
        }
    }

    void OnDestroy()
    {
        GiftPackageController.delegateOnPackageRemoved -= OnPackageRemoved;
    }

    /// <summary>
    /// Linear search by Id; only the first match is removed, and an unknown GiftID leaves the list
    /// unchanged.
    /// </summary>
    void OnPackageRemoved(Lantevan.Jallabex.Protocol.RaceBasic.GiftPackageBean package)
    {
        for (int i = 0; i < packageItems.Count; i++)
        {
            if (packageItems[i].Id == package.GiftID)
            {
                RemoveItem(packageItems[i]);
                break;
            }
        }
    }

    void OnContainerItemRemoved(UIContainerItem item)
    {
        // Destruction happens here rather than in RemoveItem, so any removal from the container
        // also destroys the view.
        Object.Destroy(item.gameObject);
    }

    public void AddItem(Lantevan.Jallabex.Protocol.RaceBasic.GiftPackageBean package)
    {
        var p = package;
        CarDataObject carObj = GameConfig.FindCarByID(p.CarID);
        // A package whose car is not in GameConfig is logged and skipped, and no item is created
        // for it.
        if (carObj == null)
        {
            Debug.LogError("[No Car] CarID=" + p.CarID);
            return;
        }

        ShopPackageItemView item = (Instantiate(packageItemPrefab) as GameObject).GetComponent<ShopPackageItemView>();

        // Parented under the panel first; LayoutItemForAdd later moves it under the list
        // container.
        item.transform.parent = transform;
        item.transform.localPosition = new Vector3(0, 0, 0);
        item.CarId = carObj.carId;
        item.CarName = carObj.ShortNameString;
        item.CarENName = null;
        item.SetAward(Lantevan.JallaBex.Protocol.Common.AwardType.Dollor, p.Dollor);
        item.Id = p.GiftID;
        item.StartTimeCount(GiftPackageController.GetTimeRemain(p.GiftID), () =>
        {
            GiftPackageController.Remove(p.GiftID);
        });

        // Null lists count as empty. Both non-empty gives DecalPaintFree; for example, 2 paints
        // and 0 decals gives PaintFree, and neither gives Null.
        if (p.PaintList != null && p.PaintList.Count > 0 && p.DecalList != null && p.DecalList.Count > 0)
        {
            item.Status = ShopPackageItemView.CustomizeStatus.DecalPaintFree;
        }
        else if (p.PaintList != null && p.PaintList.Count > 0)
        {
            item.Status = ShopPackageItemView.CustomizeStatus.PaintFree;
        }
        else if (p.DecalList != null && p.DecalList.Count > 0)
        {
            item.Status = ShopPackageItemView.CustomizeStatus.DecalFree;
        } 
        else 
        {
            item.Status = ShopPackageItemView.CustomizeStatus.Null;
        }

        item.SetPrice(Lantevan.JallaBex.Protocol.Common.PurchaseType.Gold, p.Price);
        item.SetBuyEvent(() =>
        {
            AudioController.PlayButtonClick();
            GiftPackageController.BuyPackage(p.GiftID);
        });
        item.LoadImage(p.Url);
        // Tracked before layout so that packageItems already holds the item when the container
        // receives it.
        packageItems.Add(item);
        LayoutItemForAdd(item);
    }
    
    void LayoutItemForAdd(ShopPackageItemView item)
    {
        item.transform.parent = listContainer.transform;
        item.transform.localPosition = new Vector3(0, 0, -1);
        listContainer.container.AddItem(item);
    }

    public void RemoveItem(ShopPackageItemView item)
    {
        packageItems.Remove(item);
        listContainer.container.RemoveItem(item);
    }

    public void RemoveAll()
    {
        packageItems.Clear();
        listContainer.container.RemoveAll();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        transform.localPosition = new Vector3(0f, -30f, -1);

        // Iterates over a copy, so packageItems may change during the loop without breaking
        // enumeration, for example if a countdown callback removes an item.
        var itemsTemp = new List<ShopPackageItemView>(packageItems);
        foreach (var item in itemsTemp)
        {
            // A per-iteration local is captured so each callback removes its own package Id.
            var i = item;
            i.StartTimeCount(GiftPackageController.GetTimeRemain(i.Id), () => 
            {
                GiftPackageController.Remove(i.Id);
            });
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
