/*
 * Shows the result of upgrading one car part. Setup wires the two buttons, picks the part icon,
 * and compares the car's display stats one level below the current level with the current level,
 * adding one row for each stat that changed. Rows are instantiated from a prefab under the panel
 * sprite and kept in createdAttributes. The next Setup destroys them, and Layout stacks them.
 * OnShow fades the mask in, slides the title and pops the panel; OnHide stops the panel tween and
 * deactivates the object.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class UpgradeDoneDialog : IDialog
{
	[SerializeField] GameObject UpgradeDoneAttributePrefab;
	[SerializeField] CommonButton okButton;
	[SerializeField] CommonButton noButton;
	[SerializeField] RGBARectangle mask;

	[SerializeField] Sprite upgradeDoneDialogSprite;
	[SerializeField] Sprite bodyLightSprite;

	[SerializeField] TextureRegion BodyIconTexture;
	[SerializeField] TextureRegion EngineIconTexture;
	[SerializeField] TextureRegion GearBoxIconTexture;
	[SerializeField] TextureRegion IntakeIconTexture;
	[SerializeField] TextureRegion NitroIconTexture;
	[SerializeField] TextureRegion TiresIconTexture;
	[SerializeField] TextureRegion TurboIconTexture;

	[SerializeField] Sprite starSprite;
	[SerializeField] TextureRegion[] starLevelTextures;

	[SerializeField] NativeTextSprite descriptionTextSprite;

	[SerializeField] Sprite titleSprite;

	/// <summary>
	/// Holds the rows from the latest Setup: at most four, one each for power, weight, grip and
	/// gear, because DestroyAllAttribute empties it first.
	/// </summary>
	List<UpgradeDoneAttribute> createdAttributes = new List<UpgradeDoneAttribute>();
	
	void Awake()
	{
		// Returning true lets the mask take presses, so nothing behind the dialog reacts while it
		// is open.
		mask.touchableObject.SetDownEvent (delegate() {
			return true;
		});

		descriptionTextSprite.SetTextWithLimitWidth(StringConfig.GetString("textUpgradeDone"), 400);
	}

	public void SetOkEvent (System.Action a)
	{
		// The caller's handler runs first and then the dialog hides; with a null handler the
		// button only closes the dialog.
		okButton.touchableObject.SetClickEvent (delegate() {
			if(a != null){
				a();
			}
			Hide();
		});
	}

	public void SetNoEvent (System.Action a)
	{
		noButton.touchableObject.SetClickEvent (delegate() {
			if(a != null){
				a();
			}
			Hide();
		});
	}

	public void Setup (UpgradeDoneDialogSetting setting)
	{
		// Old rows are cleared before anything else, so they go even when the car lookup below
		// fails.
		DestroyAllAttribute();
		SetOkEvent(setting.buyHandler);
		SetNoEvent(setting.quitHandler);

		// An assembly with no case here leaves the icon from the previous Setup in place.
		switch (setting.carAssembly) {
		case CarAssembly.Body:
			bodyLightSprite.SetImageRegion(BodyIconTexture);
			break;
		case CarAssembly.Engine:
			bodyLightSprite.SetImageRegion(EngineIconTexture);
			break;
		case CarAssembly.GearBox:
			bodyLightSprite.SetImageRegion(GearBoxIconTexture);
			break;
		case CarAssembly.Intake:
			bodyLightSprite.SetImageRegion(IntakeIconTexture);
			break;
		case CarAssembly.Nitro:
			bodyLightSprite.SetImageRegion(NitroIconTexture);
			break;
		case CarAssembly.Tires:
			bodyLightSprite.SetImageRegion(TiresIconTexture);
			break;
		case CarAssembly.Turbo:
			bodyLightSprite.SetImageRegion(TurboIconTexture);
			break;
		}

		CarProfile carProfile = GarageProfile.FindCarByUUID(setting.carUUID);
		// With no car found, the dialog keeps the new button events but shows no rows and keeps
		// the previous star image.
		if (carProfile == null){
			Debug.LogError("Find Car Failed.....");
			return;
		}

		// Each stat below is read at currentLevel - 1 and at currentLevel. For a part now at level
		// 3, levels 2 and 3 are compared, and only a stat whose value differs gets a row.
		int currentLevel = carProfile.GetLevel(setting.carAssembly);
		// The setter maps level n to starLevelTextures[n - 1], so level 1 uses the first texture.
		starLevel = currentLevel;

		// Power
		int oldPower = carProfile.GetDisplayPower(setting.carAssembly, currentLevel - 1);
		int newPower = carProfile.GetDisplayPower(setting.carAssembly, currentLevel);
		if (oldPower != newPower){
			// Power and grip pass UpGreenDownRed, while weight and gear pass UpRedDownGreen, so
			// the two groups treat a rise in opposite ways.
			createdAttributes.Add(CreateAttribute(StringConfig.GetString("LabelPower"), UpgradeDoneAttribute.AttributeType.UpGreenDownRed, oldPower, newPower));
		}

		// Weight
		int oldWeight = carProfile.GetDisplayWeight(setting.carAssembly, currentLevel - 1);
		int newWeight = carProfile.GetDisplayWeight(setting.carAssembly, currentLevel);
		if (oldWeight != newWeight){
			createdAttributes.Add(CreateAttribute(StringConfig.GetString("LabelWeight"), UpgradeDoneAttribute.AttributeType.UpRedDownGreen, oldWeight, newWeight));
		}

		// Grip
		int oldGrip = carProfile.GetDisplayGrip(setting.carAssembly, currentLevel - 1);
		int newGrip = carProfile.GetDisplayGrip(setting.carAssembly, currentLevel);
		if (oldGrip != newGrip){
			createdAttributes.Add(CreateAttribute(StringConfig.GetString("LabelGrip"), UpgradeDoneAttribute.AttributeType.UpGreenDownRed, oldGrip, newGrip));
		}

		// Gear
		int oldGear = carProfile.GetDisplayGear(setting.carAssembly, currentLevel - 1);
		int newGear = carProfile.GetDisplayGear(setting.carAssembly, currentLevel);
		if (oldGear != newGear){
			createdAttributes.Add(CreateAttribute(StringConfig.GetString("LabelGearbox"), UpgradeDoneAttribute.AttributeType.UpRedDownGreen, oldGear, newGear));
		}

		Layout();
	}

	void Layout (){
		for (int i = 0; i < createdAttributes.Count; i++){
			// Rows step down 25 units from y = 25, so four rows sit at 25, 0, -25 and -50 in the
			// panel's local space.
			createdAttributes[i].transform.localPosition = new Vector3(0, 25 - i * 25, -2);
		}
	}
	
	void DestroyAllAttribute (){
		for (int i = 0; i < createdAttributes.Count; i++){
			Destroy(createdAttributes[i].gameObject);
		}
		createdAttributes.Clear();
	}

	UpgradeDoneAttribute CreateAttribute(string title, UpgradeDoneAttribute.AttributeType type, int oldValue, int newValue){
		// Each row is a fresh prefab instance; Setup adds it to createdAttributes so that
		// DestroyAllAttribute can remove it later.
		UpgradeDoneAttribute detailAttribute = (Instantiate(UpgradeDoneAttributePrefab) as GameObject).GetComponent<UpgradeDoneAttribute>();
		detailAttribute.SetAttribute(title, type, oldValue, newValue);
		// Parenting to the panel sprite makes Layout's localPosition relative to the panel and
		// lets rows follow its scale tween.
		detailAttribute.transform.parent = upgradeDoneDialogSprite.transform;
		return detailAttribute;
	}
	
	public int starLevel
	{
		set{
			// Values below 1 or above the texture count log an error and leave the star image
			// unchanged.
			if (value < 1 || value > starLevelTextures.Length){
				Debug.LogError("Bound Exceed");
				return;
			}
			starSprite.SetImageRegion(starLevelTextures[value - 1]);
		}
	}
	
	protected override void OnShow ()
	{
		gameObject.SetActive(true);
		// Halts a pop-in still running from an earlier show before the scale is reset to zero.
		iTween.Stop(upgradeDoneDialogSprite.gameObject);
		mask.meshWrapper.Color = new UnityEngine.Color(0, 0, 0, 0);
		
		titleSprite.transform.localPosition = new UnityEngine.Vector3(-660, 205, -1);

		upgradeDoneDialogSprite.transform.localScale = new Vector3(0, 0, 1);
		// iTween calls OnMaskUpdate by name on this object with each alpha from 0 to 0.7, so
		// renaming that method stops the fade without any error.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));

		// The title slides from x = -660 to x = -260 in 0.2 s. Meanwhile the panel waits 0.3 s and
		// then grows from zero to full size.
		iTween.MoveTo (titleSprite.gameObject, iTween.Hash ("position", new Vector3 (-260, 205, -1), "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));

		iTween.ScaleTo(upgradeDoneDialogSprite.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "delay", 0.3f, "easetype", iTween.EaseType.easeOutExpo));
	}
	
	void OnMaskUpdate (float alpha)
	{
		mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}
	
	protected override void OnHide ()
	{
		iTween.Stop(upgradeDoneDialogSprite.gameObject);
		gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Returns true only while this object and all its parents are active; OnShow and OnHide toggle
	/// the object itself.
	/// </summary>
	public bool isVisible(){
		return gameObject.activeInHierarchy;
	}
}
