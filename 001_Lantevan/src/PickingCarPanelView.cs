/*
 * Builds and manages a horizontally scrolling list of car items to pick from. Show creates one
 * item per setting, adds it to the list container and marks the item whose car id equals
 * WorldMapController.selectedCarIndex. Hide destroys every item. itemViews and itemSettings share
 * indexes, so a click on item i selects itemViews[i] and raises the selection event with
 * itemSettings[i].
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PickingCarPanelView : MonoBehaviour
{
    public GameObject PrefabPickingCarItem;
    [SerializeField]
    private UILandscapeList hgb;

    private List<PickingCarItemSetting> itemSettings;
    private PickingCarItemView selectedItem;
    private List<PickingCarItemView> itemViews = new List<PickingCarItemView>();
    private Action<int, PickingCarItemSetting> onItemSelected;

    /// <summary>
    /// Subscribers are stored in a private delegate that Select invokes.
    /// </summary>
    public event Action<int, PickingCarItemSetting> delegateOnItemSelected {
        add {
            onItemSelected += value;
        }
        remove {
            onItemSelected -= value;
        }
    }

    private void Awake()
    {
        // When the list starts moving, every item receives NotifyTouchUp, so a press that turned
        // into a drag is released instead of staying down.
        hgb.GetComponent<UILandscapeListDefalutController>().delegateOnMoveStart += delegate (TouchWrapper touch) {
            for (int i = 0; i < hgb.container.itemCount; i++) {
                hgb.container[i].BroadcastMessage("NotifyTouchUp", touch);
            }
        };
    }

    private void CreatePickingCarList(List<PickingCarItemSetting> settings)
    {
        itemSettings = settings;
        for (int i = 0; i < settings.Count; i++) {
            // Copied on each iteration so every click closure keeps its own index rather than the
            // shared loop variable.
            int index = i;
            PickingCarItemView item = CreatePickingCarItem(settings[i]);
            item.touchableObject.SetClickEvent(delegate() {
                Select(index);
            });
            item.transform.parent = hgb.transform;
            item.transform.localPosition = new Vector3(0f, 0f, 9f);
            hgb.container.AddItem(item);
            itemViews.Add(item);
            if (settings[i].carId == WorldMapController.selectedCarIndex)
            {
                selectedItem = item;
                item.MakeSelected();
            }
        }
    }

    private PickingCarItemView CreatePickingCarItem(PickingCarItemSetting setting)
    {
        // Items are parented to the panel at the origin here, then moved under the list by
        // CreatePickingCarList.
        PickingCarItemView component = (Instantiate(PrefabPickingCarItem) as GameObject).GetComponent<PickingCarItemView>();
        component.transform.parent = transform;
        component.transform.localPosition = Vector3.zero;
        // Setting CarId also starts loading the car's shot.
        component.CarId = setting.carId;
        component.tier = setting.tier;
        component.level = setting.level;
        component.shortName = setting.shortName;
        component.brandLogo.brandName = setting.brandName;
        return component;
    }

    private void Select(int index)
    {
        if (selectedItem != null) {
            selectedItem.MakeUnSelected();
        }
        selectedItem = itemViews[index];
        selectedItem.MakeSelected();
        if (onItemSelected != null) {
            onItemSelected(index, itemSettings[index]);
        }
    }

    public void RemovePickingCarItems()
    {
        // Destroys the item objects, then clears both the local list and the list container so
        // that neither keeps stale references.
        for (int i = 0; i < itemViews.Count; i++) {
            Destroy(itemViews[i].gameObject);
        }
        itemViews.Clear();
        hgb.container.RemoveAll();
    }

    public void Show(List<PickingCarItemSetting> settings)
    {
        gameObject.SetActive(true);
        CreatePickingCarList(settings);
    }

    public void Hide()
    {
        // Removing the items first means the next Show rebuilds the list from fresh settings.
        RemovePickingCarItems();
        gameObject.SetActive(false);
    }

    public class PickingCarItemSetting
    {
        public int carId;
        public TextureRegion ࢺ;
        public int tier;
        public int level;
        public string shortName;
        public string brandName;
    }

}
