/*
 * Static controller for the garage My Cars window. Load fetches an asset bundle and the window
 * prefab, creates the window once, opens it on the equipped car's collection and then releases the
 * bundle; Unload hides and destroys it. SwitchTo records the focused page and raises
 * delegateOnPageFocused, which each MyCarPage uses to show only its own page. Select equips a car
 * and goes back, while the two dialogs handle a car still being delivered and a car not owned.
 */
using UnityEngine;

public class MyCarsController
{
    /// <summary>
    /// Non-null while the window exists; Load returns early while it is set.
    /// </summary>
    static GameObject _windowObject;

    /// <summary>
    /// Stays -1 until SwitchTo first runs.
    /// </summary>
    private static int _focusedPage = -1;

    public static event System.Action<int> delegateOnPageFocused;

    public static void SwitchTo(int page)
    {
        // Stored before the event is raised, so handlers that read FocusedPage see the new page.
        _focusedPage = page;
        delegateOnPageFocused(page);
    }

    public static void Select(int carId)
    {
        CarProfile tempProfile = GarageProfile.FindCar(carId);
        // The profile is looked up when Select is called; once equipping finishes, it becomes the
        // garage car and the page goes back.
        UserProfile.EquipCar(tempProfile, delegate()
        {
            GarageController.MyCarProfile = tempProfile;
            GaragePageController.Back();
        });
    }

    public static int FocusedPage
    {
        get { return _focusedPage; }
    }

    public static void ShowDeliverNowDialog(DeliverController.Deliver deliver)
    {
        PriceDialog dialog = DialogManager.LoadDialog<PriceDialog>();

        PriceDialogSetting setting = new PriceDialogSetting();
        setting.tip = StringConfig.GetString("DialogDeliverCar");
        // The dialog shows DeliverNowPrice as a gold price, and OK calls PickUp with true for this
        // delivery.
        setting.goldPrice = deliver.DeliverNowPrice;
        setting.okEvent = delegate()
        {
            DeliverController.PickUp(deliver, true, delegate()
            {

            });
        };
        dialog.Setup(setting);
        dialog.Show();
    }

    public static void ShowToBoothDialog( CarDataObject data)
    {
    	CarDataObject cache = data;
        WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
        WarningDialogSetting setting = new WarningDialogSetting();
        setting.showOneOption = true;
        setting.warningStr = StringConfig.GetString("textGoToCar");
        setting.onOkClick = delegate()
        {
			// PreSelectCarID is set before the scene change, so the booth scene can open on this
			// car.
			BoothController.PreSelectCarID = cache.carId;
			SceneController.ToScene(SceneController.Type.Booth, null, true);
        };
        dialog.Setup(setting);
        dialog.Show();
    }

    public static void Load()
    {
        if (_windowObject != null)
            return;

        // The networking indicator stays up until the prefab has loaded and is hidden inside the
        // inner callback.
        DialogManager.ShowNetworking();

        string assetName = "UI_MyCar.unity3d";
        StorageManager.LoadAssetBundle(assetName, delegate(AssetBundle bundle)
        {
            UIPrefabManager.LoadAsync("Garage/MyCarsWindow", delegate(GameObject go)
            {
                DialogManager.HideNetworking();

                _windowObject = Object.Instantiate(go) as GameObject;

                // The window opens on the collection of the car currently set as the garage car.
                _windowObject.GetComponent<MyCarsWindow>().Open(GarageController.MyCarProfile.car_battle_data.collectionType);

                // The bundle is released only after the window has been created from the prefab.
                AssetBundleManager.Unload(bundle, false);
            });
        }, null);
    }

    public static void Unload()
    {
        if (_windowObject != null)
        {
            _windowObject.GetComponent<MyCarsWindow>().Hide();
            Object.Destroy(_windowObject);
            _windowObject = null;
        }

        // Runs even when no window exists, releasing assets no longer in use.
        Resources.UnloadUnusedAssets();
    }
}
