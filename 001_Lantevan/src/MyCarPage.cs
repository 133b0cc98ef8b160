/*
 * One page of the garage car list, showing the cars of the collection whose index is T. Awake
 * subscribes to page focus, finished deliveries, container removals and list drag start, then
 * builds the items. UpdateItems walks the catalog for the collection, makes a MyCarItem for each
 * car id not seen yet and packs it into MyCarsThreeAssembly groups, then sets each item up as
 * owned, delivering or not owned. _items maps car id to item, so later refreshes and OnDeliverDone
 * reuse the same tiles. OnDestroy unsubscribes from the two static events.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyCarPage : MonoBehaviour
{
    public GameObject PrefabItem;

    /// <summary>
    /// Used both as the page number matched in OnPageFocused and, cast, as the car collection to
    /// list.
    /// </summary>
    public int T;

    public UIPortraitListDefaultController uiList;

    /// <summary>
    /// At most one item per car id; items are reused across refreshes and only created for new ids.
    /// </summary>
    private Dictionary<int, MyCarItem> _items = new Dictionary<int, MyCarItem>();

    void Awake()
    {
        MyCarsController.delegateOnPageFocused += OnPageFocused;
        UpdateItems();
        //使用容器删除对象,将child 从容器中移除触发的事件
        uiList.mContainer.delegateOnChildRemoved += OnContainerItemRemoved;
        uiList.delegateOnMoveStart += delegate(TouchWrapper touch)
        {
            //object.BroadcastMessage 在指定对象和他的子对象上调用特别方法
            for (int i = 0; i < uiList.mContainer.itemCount; i++)
            {
                // Sends the release to each group and its children, so any pressed tile lets go
                // once the list starts to scroll.
                uiList.mContainer[i].BroadcastMessage("NotifyTouchUp", touch);
            }
        };
        DeliverController.delegateOnDeliverDone += OnDeliverDone;
    }

    //当removechild的时候，释放对象
    void OnContainerItemRemoved(UIContainerItem item)
    {
        Destroy(item.gameObject);
    }

    void OnDestroy()
    {
        //移除事件监听
        MyCarsController.delegateOnPageFocused -= OnPageFocused;
        DeliverController.delegateOnDeliverDone -= OnDeliverDone;
    }

    void OnDeliverDone(DeliverController.Deliver deliver)
    {
        // Only a car shown on this page is updated; other deliveries are ignored.
        if (_items.ContainsKey(deliver.Profile.car_id))
        {
            MyCarItem item = _items[deliver.Profile.car_id];
            // The click action is replaced so the now-owned car is equipped on click, which also
            // stops the new-car effect.
            item.Init(deliver.Profile.car_battle_data, (int)deliver.Profile.Level, delegate()
            {
                MyCarsController.Select(deliver.Profile.car_id);
                item.StopNewCarEffect();
            });
            item.CurrentStatus = MyCarItem.Status.Owned;
            item.RefreshShot();
            item.PlayNewCarEffect();
        }
    }

    void OnPageFocused(int page)
    {
        // The focused page is shown and refreshed, and every other page is deactivated.
        if (page == T)
        {
            gameObject.SetActive(true);
            UpdateItems();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void UpdateItems()
    {
        CarDataCollection.CarDataObjectList carList = GameConfig.Instance.carOption.GetCarList((CarDataCollection.Collection)T);
        for (int i = 0; i < carList.Count; i++)
        {
            CarDataObject data = carList.FindByIndex(i);

            // Only unseen car ids get a new item; existing items keep their place in their group.
            if (!_items.ContainsKey(data.carId))
            {
                GameObject go = Instantiate(PrefabItem) as GameObject;
                go.name = "MyCarItem";
                MyCarItem item = go.GetComponent<MyCarItem>();
                LayoutItemForAdd(data.carId, item);
            }

            // The garage profile wins first, then a pending delivery, and only then does the car
            // show as not owned at level 0.
            CarProfile carProfile = GarageProfile.FindCar(data.carId);
            if (carProfile != null)
            {
                _items[data.carId].Init(carProfile.car_battle_data, (int)carProfile.Level, delegate()
                {
                    MyCarsController.Select(data.carId);
                    _items[data.carId].StopNewCarEffect();
                });
                _items[data.carId].CurrentStatus = MyCarItem.Status.Owned;
                _items[data.carId].RefreshShot();
            }
            else
            {
                DeliverController.Deliver deliverData = DeliverController.GetDeliver(data.carId);
                if (deliverData != null)
                {
                    _items[data.carId].Init(deliverData.Profile.car_battle_data, (int)deliverData.Profile.Level, delegate()
                    {
                        MyCarsController.ShowDeliverNowDialog(deliverData);
                    });
                    _items[data.carId].CurrentStatus = MyCarItem.Status.Deliver;
                    // The countdown starts from the delivery's remaining time and turns the tile
                    // to Owned when it reaches zero.
                    _items[data.carId].StartTimeCount(deliverData.RemainSpan);
                }
                else
                {
                    _items[data.carId].Init(data, 0, delegate()
                    {
                        MyCarsController.ShowToBoothDialog(data);

                    });
                    _items[data.carId].CurrentStatus = MyCarItem.Status.NotOwned;
                    //show car with garay, also car shadow in the car item back line

                    //客户端没有权限，转到购买车界面
                }
            }
        }
    }

    public void Clear()
    {
        uiList.mContainer.RemoveAll();
        // Emptying _items means the next UpdateItems makes fresh items for every car.
        _items.Clear();
    }

    /// <summary>
    /// The last group in the list container, or null when the container is empty.
    /// </summary>
    UIContainerItem Last
    {
        get
        {
            if (uiList.mContainer.itemCount == 0)
                return null;
			return uiList.mContainer[uiList.mContainer.itemCount - 1];
        }
    }

    void LayoutItemForAdd(int carId, MyCarItem item)
    {
        // Add throws on a duplicate car id; UpdateItems calls this only for ids not yet in _items.
        _items.Add(carId, item);
         //:封装Items,放置到组合item里面
       MyCarsThreeAssembly tempAssembly = Last as MyCarsThreeAssembly;
        // The first item starts a group, and a new group is opened whenever the last one reports
        // IsFull.
        if (tempAssembly == null)
        {
            tempAssembly = AddNewAssembly();
        }
        
        if (tempAssembly.IsFull)
        {
            tempAssembly = AddNewAssembly();
        }
        //add items
        tempAssembly.AddForMyCars(item);
    }

    public MyCarsThreeAssembly AddNewAssembly()
    {
        // Each group is a new object placed under the list at z=9 and added to the container,
        // which makes it Last.
        MyCarsThreeAssembly assembly = new GameObject("MyCarsThreeAssembly").AddComponent<MyCarsThreeAssembly>();
        assembly.transform.parent = uiList.transform;
        assembly.transform.localPosition = new Vector3(0, 0, 9);
        uiList.mContainer.AddItem(assembly);
        return assembly;
    }
}
