/*
 * Garage panel for choosing one of three upgrade-master tiers. Awake builds the three tiers, makes
 * the lowest free and wires selection and the upgrade button. Each Select method moves the
 * highlight, stores the tier in GarageController.CurrentMasterIndex and refreshes the currency
 * texts. Show slides the panel in, restores the stored tier and prices the two paid tiers. Hide
 * slides the panel out and deactivates it when the tween completes.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class UpgradeMasterView : MonoBehaviour 
{
	 public TextureRegion[] ImageMasters;
	 public GameObject       PrefabItem; 

	 //=================================================================================
	 private UpgradeMasterItemView _itemLow;
	 private UpgradeMasterItemView _itemMiddle;
	 private UpgradeMasterItemView _itemHigh;
	 /// <summary>
	 /// Tracks the highlighted tier so the next selection can clear it; null until the first
	 /// selection.
	 /// </summary>
	 private UpgradeMasterItemView _selectedItem;

     [SerializeField]
     private CommonButton          _upgradeButton;

     [SerializeField]
     private NativeTextSprite      _skillPointText;
     [SerializeField]
     private NativeTextSprite      _goldText;


     /// <summary>
     /// Found among the children in Awake; every Select method, Show and Hide use it.
     /// </summary>
     TutorialUpgradeMasterBinding   _tutorialUpgradeMasterBinding;

	 void Awake()
	 {
		 _tutorialUpgradeMasterBinding = GetComponentInChildren<TutorialUpgradeMasterBinding>();

		 // The tiers are placed at x = -158, 0 and 158, taking icons from ImageMasters indices 0
		 // to 2.
		 _itemLow    = CreateItem(new Vector2(-158f, 36.5f), ImageMasters[0]);
		 _itemMiddle = CreateItem(new Vector2(0, 36.5f), ImageMasters[1]);
		 _itemHigh   = CreateItem(new Vector2(158f, 36.5f), ImageMasters[2]);
         _itemLow.levelName = StringConfig.GetString("MasterApprentice");
         _itemMiddle.levelName = StringConfig.GetString("MasterExperienced");
         _itemHigh.levelName = StringConfig.GetString("MasterProfessional");

		 _itemLow.isFree = true;

		 _itemLow.SetClickEvent(delegate 
		 {
             SelectLow();
         });

		 _itemMiddle.SetClickEvent(delegate
		 {
			 SelectMiddle();
		 });

		 _itemHigh.SetClickEvent(delegate
		 {
			 SelectHigh();
		 });

	     _upgradeButton.touchableObject.SetClickEvent(delegate()
	     {
	         // The panel goes back only when GarageController.ConfirmUpgrade returns true.
	         if (GarageController.ConfirmUpgrade())
	         {
	             GaragePageController.Back();
	         }
	     });


		 _itemLow.starCount = 0;
		 _itemMiddle.starCount = 1;
		 _itemHigh.starCount = 2;
	 }

	 void Start()
	 {
		 // Start hides the panel after Awake's setup, so it appears only through Show.
		 gameObject.SetActive(false);
	 }

	 void SelectLow()
	 {
		 // The low and middle tiers hide the tutorial attribute highlight; only SelectHigh
		 // animates it.
		 _tutorialUpgradeMasterBinding.HideAttributeHighLight();

		 if (_selectedItem != null)
		 {
			 _selectedItem.isHighLight = false;
		 }

		 _selectedItem = _itemLow;

		 // The index lives in GarageController, so the next Show restores this tier.
		 GarageController.CurrentMasterIndex = 0;

		 _selectedItem.isHighLight = true;

		 UpdateStatus();
	 }

	 void SelectMiddle()
	 {
		 _tutorialUpgradeMasterBinding.HideAttributeHighLight();

		 if (_selectedItem != null)
		 {
			 _selectedItem.isHighLight = false;
		 }

		 _selectedItem = _itemMiddle;

		 GarageController.CurrentMasterIndex = 1;

		 _selectedItem.isHighLight = true;

		 UpdateStatus();
	 }

	 void SelectHigh()
	 {
		 _tutorialUpgradeMasterBinding.AniAttributeHighLight();

		 if (_selectedItem != null)
		 {
			 _selectedItem.isHighLight = false;
		 }

		 _selectedItem = _itemHigh;

		 GarageController.CurrentMasterIndex = 2;

		 _selectedItem.isHighLight = true;

		 UpdateStatus();
	 }

	 //=================================================================================
	 UpgradeMasterItemView CreateItem(Vector2 position, TextureRegion texture)
	 {
		 UpgradeMasterItemView item = (Instantiate(PrefabItem) as GameObject).GetComponent<UpgradeMasterItemView>();
		 item.transform.parent = transform;
		 item.transform.localPosition = new Vector3(position.x, position.y, -1f);
		 item.isHighLight = false;
		 item.iconTexture = texture;
		 return item;
	 }

     public int SkillPoint
     {
         set { _skillPointText.text = value.ToString(); }
     }

     public int Gold
     {
         set { _goldText.text = value.ToString(); }
     }

	 //=================================================================================
	 public void Show()
	 {
         _tutorialUpgradeMasterBinding.Show();

         BlackFade.FadeTo(.2f, .8f);

		 gameObject.SetActive(true);
		 // The panel slides in from x 1281 to 106.5 over 0.5 s.
		 transform.localPosition = new Vector3(1281f, 0f, -2f);
		 iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(106.5f, 0, -2f), "islocal", true, "time", .5f));

		 // An index outside 0 to 2 selects nothing and leaves any earlier highlight in place.
		 if (GarageController.CurrentMasterIndex == 0)
		 {
			 SelectLow();
		 }
		 else if (GarageController.CurrentMasterIndex == 1)
		 {
			 SelectMiddle();
		 }
		 else if (GarageController.CurrentMasterIndex == 2)
		 {
			 SelectHigh();
		 }

		 // Prices come from the car's class and the current car assembly, for tiers 1 and 2 only.
		 UpdateMasterPrice(GarageController.CurrentCarProfile.car_battle_data.collectionType, GarageController.CurrentAssembly);
	 }

     void UpdateMasterPrice(int gold, Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly assembly)
     {
         // The first argument, named gold, gets collectionType from Show and is passed on
         // unchanged. The low tier is always free.
         _itemLow.isFree   = true;

         _itemMiddle.SetPrice(PurchaseType.Gold, UpgradeMasterData.GetGoldCost(gold, assembly, 1));
         _itemHigh.SetPrice(PurchaseType.Gold, UpgradeMasterData.GetGoldCost(gold, assembly, 2));
     }

	 void UpdateStatus()
	 {
         // This writes the same texts as the SkillPoint and Gold setters, so whichever runs last
         // wins. The skill-point text shows UserProfile.Dollar.
         _skillPointText.text = UserProfile.Dollar.ToString();
         _goldText.text = UserProfile.Gold.ToString();
     }

	 public void Hide()
	 {
         BlackFade.FadeTo(.2f, 0);
         // Deactivation waits for OnHideComplete so the slide-out stays visible.
         iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1281f, 0, -2f), "islocal", true, "time", .5f, "oncomplete", "OnHideComplete"));
         _tutorialUpgradeMasterBinding.Hide();
     }

     void OnHideComplete()
     {
         gameObject.SetActive(false);
     }
}
