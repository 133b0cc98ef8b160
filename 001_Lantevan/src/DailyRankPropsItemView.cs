/*
 * Shows one purchasable card on the props page: icon, description, price, a checkbox and a help
 * panel that folds open and shut. Awake starts the panel collapsed with its description hidden and
 * hooks the info button to the fold animation. SetStatus greys out or enables the card from
 * today's availability, the days left and whether the price fits, and uses the currency stored by
 * SetPrice to colour the price. The fold animation runs on iTween callbacks, and two flags keep a
 * new click from starting while a tween is still running.
 */
using System;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public class DailyRankPropsItemView : MonoBehaviour
{
	[SerializeField]
	private Sprite background;

	[SerializeField]
	private CurrencyIconView priceType;

	[SerializeField]
	private NativeTextSprite price;

	[SerializeField]
	private Sprite blank;

	[SerializeField]
	private TouchableObject checkbox;

	[SerializeField]
	private Sprite foldControllPanel;

	[SerializeField]
	private NativeTextSprite priceText;

	[SerializeField]
	private Sprite controllFrame;

	[SerializeField]
	private TouchableObject infoControlObject;

	[SerializeField]
	private TextureRegion unFoldRegion;

	[SerializeField]
	private TextureRegion foldRegion;

	[SerializeField]
	private NativeTextSprite priceValue;

	[SerializeField]
	private NativeTextSprite percentValue;

	[SerializeField]
	private Sprite arrow;

	[SerializeField]
	private Sprite check;

	/// <summary>
	/// Busy flag: true from the click until the animation that finishes last clears it, so clicks
	/// in between are ignored.
	/// </summary>
	private bool isHelpPanelFold;

	/// <summary>
	/// Chooses the next animation; while true a click runs UnFold. It flips when the panel tween
	/// completes.
	/// </summary>
	private bool isUnFolded = true;

	[SerializeField]
	private GameObject cycleFrame;

	[SerializeField]
	private GameObject weekFrame;

	[SerializeField]
	private NativeTextSprite descInLine1;

	[SerializeField]
	private NativeTextSprite descInLine2;

	/// <summary>
	/// Length in seconds of each tween step; unfolding and folding each take two steps, 0.6 seconds
	/// in total.
	/// </summary>
	private float time = 0.3f;

	private PurchaseType purchaseType = PurchaseType.Gold;

	private void Awake()
	{
		infoControlObject.SetClickEvent(delegate()
		{
			if (!isHelpPanelFold)
			{
				isHelpPanelFold = true;
				if (isUnFolded)
				{
					UnFold();
				}
				else
				{
					Fold();
				}
			}
		});
		// Starts collapsed: only the top tenth of the panel texture is shown and the description
		// is fully transparent.
		foldControllPanel.meshWrapper.uv = new Rect(0f, 0f, 1f, 0.1f);
		controllFrame.transform.localPosition = new Vector3(0f, -18f, 1f);
		controllFrame.SetImageRegion(unFoldRegion);
		priceText.textMesh.alpha = 0f;
		descInLine1.text = StringConfig.GetString("MasterFree") + ":";
	}

	public string CoinValueText
	{
		set
		{
			percentValue.text = value.ToString();
			// The check mark is placed at the right edge of the centred text, half its width
			// across and 11 units lower.
			check.transform.localPosition = percentValue.transform.localPosition + new Vector3(percentValue.textMesh.size.x / 2f, -11f, 0f);
		}
	}

	/// <summary>
	/// With days left, the card is enabled only on CanbuyToday; with none, it also needs
	/// buyPriceFitInA. An enabled card shows the arrow, normal shader and a touchable checkbox; a
	/// disabled one is greyed and untouchable.
	/// </summary>
	public void SetStatus(bool CanbuyToday, bool buyPriceFitInA, int lastDays)
	{
		RestDay = lastDays;
		if (lastDays > 0)
		{
			if (CanbuyToday)
			{
				arrow.gameObject.SetActive(true);
				BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
				checkbox.IsTouchEnable = true;
				// Setting the colour also sets alpha, so the current alpha is read first and
				// written back to keep the description's fold fade state.
				float num = priceText.textMesh.Color.a;
				priceText.textMesh.Color = Color.white;
				priceText.textMesh.alpha = num;
				priceValue.textMesh.Color = Color.white;
				percentValue.textMesh.Color = Color.white;
				descInLine1.textMesh.Color = new Color(254f / 255f, 220f / 255f, 63f / 255f);
				descInLine2.textMesh.Color = Color.white;
			}
			else
			{
				arrow.gameObject.SetActive(false);
				BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
				checkbox.IsTouchEnable = false;
				float num2 = priceText.textMesh.Color.a;
				priceText.textMesh.Color = Color.gray;
				priceText.textMesh.alpha = num2;
				priceValue.textMesh.Color = Color.gray;
				percentValue.textMesh.Color = Color.gray;
				descInLine1.textMesh.Color = Color.gray;
				descInLine2.textMesh.Color = Color.gray;
			}
		}
		else if (CanbuyToday && buyPriceFitInA)
		{
			arrow.gameObject.SetActive(true);
			BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
			checkbox.IsTouchEnable = true;
			float num3 = priceText.textMesh.Color.a;
			priceText.textMesh.Color = Color.white;
			priceText.textMesh.alpha = num3;
			priceValue.textMesh.Color = Color.white;
			percentValue.textMesh.Color = Color.white;
			Color startColor = Color.white;
			Color endColor = Color.white;
			// The gradient depends on the currency from SetPrice, so SetPrice must run before this
			// for the colour to match; any other currency keeps white.
			switch (purchaseType)
			{
			case PurchaseType.Dollar:
				startColor = GameConstant.DOLLOR_COLOR[0];
				endColor = GameConstant.DOLLOR_COLOR[1];
				break;
			case PurchaseType.Gold:
				startColor = GameConstant.GOLD_COLOR[0];
				endColor = GameConstant.GOLD_COLOR[1];
				break;
			}
			price.textMesh.useGradient = true;
			price.textMesh.topColor = startColor;
			price.textMesh.botColor = endColor;
			price.textMesh.ApplyGradient();
		}
		else
		{
			arrow.gameObject.SetActive(false);
			BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
			checkbox.IsTouchEnable = false;
			float num4 = priceText.textMesh.Color.a;
			priceText.textMesh.Color = Color.gray;
			priceText.textMesh.alpha = num4;
			priceValue.textMesh.Color = Color.gray;
			percentValue.textMesh.Color = Color.gray;
			// Not buyable today gives a grey gradient; a price that does not fit gives solid red
			// instead.
			if (!CanbuyToday)
			{
				price.textMesh.useGradient = true;
				price.textMesh.topColor = new Color(220f / 255f, 220f / 255f, 220f / 255f);
				price.textMesh.botColor = new Color(140f / 255f, 140f / 255f, 140f / 255f);
				price.textMesh.ApplyGradient();
			}
			else if (!buyPriceFitInA)
			{
				price.textMesh.useGradient = false;
				price.textMesh.Color = Color.red;
			}
		}
	}

	public TextureRegion SubjectIcon
	{
		set
		{
			background.SetImageRegion(value);
		}
	}

	public string CardDescription
	{
		set
		{
			priceText.SetTextWithLimitWidth(value, 250f);
		}
	}

	public void SetPrice(PurchaseType purchaseType, int price)
	{
		priceType.currencyType = purchaseType;
		this.price.text = price.ToString();
		this.purchaseType = purchaseType;
	}

	public void SetCheckBoxEvent(Action onSelect)
	{
		checkbox.SetClickEvent(onSelect);
	}

	/// <summary>
	/// The checked state is the visibility of the blank sprite, so reading it reflects whatever was
	/// last set.
	/// </summary>
	public bool IsChecked
	{
		get
		{
			return blank.gameObject.activeSelf;
		}
		set
		{
			blank.gameObject.SetActive(value);
		}
	}

	/// <summary>
	/// Fades the description out first, then after one step shrinks the panel back to a tenth and
	/// moves the control frame down with it.
	/// </summary>
	private void Fold()
	{
		iTween.ValueTo(base.gameObject, iTween.Hash("from", 1f, "to", 0f, "time", time, "easetype", iTween.EaseType.linear, "onupdate", "OnInfoUpdate"));
		iTween.ValueTo(base.gameObject, iTween.Hash("from", 1f, "to", 0.1f, "time", time, "delay", time, "easetype", iTween.EaseType.easeOutBack, "onupdate", "OnInfoPanelUpdate", "oncomplete", "OnInfoPanelComplete"));
		controllFrame.SetImageRegion(unFoldRegion);
		iTween.MoveTo(controllFrame.gameObject, iTween.Hash("position", new Vector3(0f, -18f, 1f), "islocal", true, "time", time, "delay", time, "easetype", iTween.EaseType.easeOutBack));
	}

	/// <summary>
	/// Grows the panel from a tenth to full size while moving the control frame up, then after one
	/// step fades the description in.
	/// </summary>
	private void UnFold()
	{
		iTween.ValueTo(base.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", time, "delay", time, "easetype", iTween.EaseType.linear, "onupdate", "OnInfoUpdate", "oncomplete", "OnInfoComplete"));
		iTween.ValueTo(base.gameObject, iTween.Hash("from", 0.1f, "to", 1f, "time", time, "easetype", iTween.EaseType.easeInBack, "onupdate", "OnInfoPanelUpdate", "oncomplete", "OnInfoPanelComplete"));
		controllFrame.SetImageRegion(foldRegion);
		iTween.MoveTo(controllFrame.gameObject, iTween.Hash("position", new Vector3(0f, 37f, 1f), "islocal", true, "time", time, "easetype", iTween.EaseType.easeInBack));
	}

	/// <summary>
	/// Shows only the top fraction of the panel texture; 0.1 reveals a tenth.
	/// </summary>
	private void OnInfoPanelUpdate(float value)
	{
		foldControllPanel.meshWrapper.uv = new Rect(0f, 0f, 1f, value);
	}

	/// <summary>
	/// Called when the panel tween ends. After an unfold isUnFolded becomes false and the busy flag
	/// waits for OnInfoComplete; after a fold it becomes true and the flag is cleared here.
	/// </summary>
	private void OnInfoPanelComplete()
	{
		isUnFolded = !isUnFolded;
		if (isUnFolded)
		{
			isHelpPanelFold = false;
		}
	}

	private void OnInfoUpdate(float value)
	{
		priceText.textMesh.alpha = value;
	}

	private void OnInfoComplete()
	{
		isHelpPanelFold = false;
	}

	/// <summary>
	/// A positive count shows the week frame, zero or less the cycle frame, and the count is
	/// written as, for example, "x3".
	/// </summary>
	private int RestDay
	{
		set
		{
			cycleFrame.SetActive(value <= 0);
			weekFrame.SetActive(value > 0);
			descInLine2.text = "x" + value;
		}
	}
}
