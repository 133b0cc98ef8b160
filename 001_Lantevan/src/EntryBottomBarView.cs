/*
 * Builds the garage's bottom bar of six buttons from one prefab and slides the bar in and out of
 * view. Each button's index picks its label key, its position and, in ToIndex, the page or scene
 * it opens. The buttons at indexes 1 to 4 are kept in fields so that Show can refresh their tip
 * and sale markers whenever the bar appears. Start parks the bar inactive below the screen. Show
 * moves it up to y -240, and Hide moves it back to y -380 before deactivating it.
 */
using UnityEngine;
using System;
using Lantevan;
using Lantevan.JallaBex.Protocol.Common;


public class EntryBottomBarView : MonoBehaviour
{
	[SerializeField]
	private GameObject garageButtonPrefab;

	private GarageEntryItemView store;
	private GarageEntryItemView chat;
	private GarageEntryItemView club;
	private GarageEntryItemView vi;

	private string[] labelKeys = new []{ "LabelGarage", "LabelRefit", "LabelClub", "LabelFriends", "LabelDealership", "LabelRace" };

    private void Awake()
    {
        CreateItem(R.Garage_Regions.garageMyCar, R.Garage_Regions.garageMyCarPress, 0);
        
		// vi holds index 1, chat index 2, store index 3 and club index 4; Show relies on this
		// mapping when it sets markers.
		vi 		= CreateItem(R.Garage_Regions.garageRefit, R.Garage_Regions.garageRefitPress, 1);
		chat 	= CreateItem(R.Garage_Regions.garageClub, R.Garage_Regions.garageClubPress, 2);

		store	= CreateItem(R.Garage_Regions.garageFriend, R.Garage_Regions.garageFriendPress, 3);
		
		club 	= (CreateItem(R.Garage_Regions.garageDeliver, R.Garage_Regions.garageDeliverPress, 4));
		
		// The last button passes the same region for both states, so it looks the same when
		// pressed.
		CreateItem(R.Garage_Regions.garageToRace, R.Garage_Regions.garageToRace, 5);
    }

    private void Start()
    {
        gameObject.SetActive(false);

        var p = Camera2D.Instance.FitPosition(new Vector3(0, -380, -1));

        transform.localPosition = p;
    }

    private GarageEntryItemView CreateItem(string iconName, string lightIconName, int index)
    {
        int id = index;

        TextureRegion icon  = GarageAssetManager.LoadImage(iconName);

        TextureRegion lightIcon = GarageAssetManager.LoadImage(lightIconName);

        GameObject garageButton = Instantiate(garageButtonPrefab) as GameObject;

        GarageEntryItemView garageEntryItem = garageButton.GetComponent<GarageEntryItemView>();
		// Index 5 gets a gradient label with its own blue colors, while all other buttons share
		// the gray pair. Each component is divided by 255 to turn 0–255 values into Unity's 0–1
		// color range.
		if( id != 5)
        garageEntryItem.Initilize(icon, lightIcon,
                                  new Color(134.0f / 255, 140.0f / 255, 150.0f / 255),
                                  new Color(100.0f / 255, 107.0f / 255, 119.0f / 255),
                                  1.0f);
		else
			garageEntryItem.InitilizeForLabelGradual(icon, lightIcon,
			                                         new Color(106f / 255, 198f / 255, 242f / 255),
			                                         new Color(60f / 255, (float)152 / 255, (float)222 / 255),
			                                         new Color(106f / 255, 198f / 255, 242f / 255),
			                                         new Color(60f / 255, (float)152 / 255, (float)222 / 255),
			                                         1.0f);

        garageButton.transform.parent = transform;

        // Buttons are 143 units apart starting at x -355, so index 5 lands at x 360. Depth rises
        // by 0.1 per index.
        garageButton.transform.localPosition = new Vector3(-355 + 143 * id, 48, -2 + 0.1f * id);

        garageEntryItem.overridedText = StringConfig.GetString(labelKeys[id]);

        garageEntryItem.SetClickEvent(delegate()
        {
            
            ToIndex(id);
        });

        return garageEntryItem;
    }

    private void ToIndex(int index)
    {
        switch (index)
        {
            case 0:
                GaragePageController.ToMyCar();
                break;
            case 1:
				GaragePageController.ToPage(GaragePageController.PageType.Remodel, false, null);
                break;
            case 2:
                ClubController.Load();
                break;
            case 3:

				GaragePageController.ToPage(GaragePageController.PageType.Social, false, null);
                break;
            case 4:
                // The current car's id is stored on BoothController before the scene switch.
                BoothController.PreSelectCarID = UserProfile.CurrentCar.car_id;
                SceneController.ToScene(SceneController.Type.Booth, null, true);
                break;
           case 5:				
				SceneController.ToScene(SceneController.Type.Online, null, true);
                break;
        }
    }
		                    
    public void Show()
    {       
        gameObject.SetActive(true);
		var p = Camera2D.Instance.FitPosition(new Vector3(0, -240, -1));
    
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true,
                                              "position", p,
                                              "time", 0.5f,
                                              "oncompletetarget", gameObject,
                                              "oncomplete", "OnShowComplete"));

		// Markers are refreshed on every Show, so they reflect the counts at the moment the bar
		// appears.
		store.isTipPoint = SocialController.FriendRequestCount;
		chat.isTipPoint = ClubController.ApplicationCount;
		vi.PremiumShown = DiscountController.HasDecalSale;
		club.PremiumShown = DiscountController.HasAnyCarSale;
    }

    /// <summary>
    /// iTween calls this by name when the slide-in ends, so the tutorial hook fires only after the
    /// bar is in place.
    /// </summary>
    private void OnShowComplete()
    {
		GarageController.AniDoneForTutorial(3);
    }

    public void Hide()
    {                
        var p = Camera2D.Instance.FitPosition(new Vector3(0, -380, -1));

        iTween.MoveTo(gameObject, iTween.Hash("islocal", true,
                                              "position",p,
                                              "time", 0.5f,
                                              "oncomplete", "OnHideDone"));
    }

    private void OnHideDone()
    {
        gameObject.SetActive(false);
    }
}
