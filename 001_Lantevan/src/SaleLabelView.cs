/*
 * Drives a sale tag made of a percentage text, sale, sold-out and new flags, a go label and a
 * tail. Each member is a write-only setter that toggles child objects. Several setters share
 * objects, so the last one called wins: isSoledOut and isNew both toggle the percentage, and
 * isHalf goes through isSaleVisible.
 */
using UnityEngine;

public class SaleLabelView : MonoBehaviour
{
	[SerializeField]
	private TextSprite m_saleRatio = null;
	[SerializeField]
	private Sprite m_flagSale = null;
	[SerializeField]
	private Sprite m_flagSoldOut = null;
	[SerializeField]
	private NativeTextSprite m_textGo = null;
	[SerializeField]
	private FontMaterialManager m_fontMaterialMgr = null;
	[SerializeField]
	private Sprite m_flagNew = null;
	[SerializeField]
	private GameObject m_tail = null;

	private void Awake()
	{
		// Order matters: isSoledOut false re-shows the sale flag and percentage, then
		// isSaleVisible true sets the percentage's small, low layout.
		isUseDarkFont = false;
		isSoledOut = false;
		isSaleVisible = true;
	}

	public double saleRatio
	{
		set
		{
			// Converts the fraction to whole percent: 0.3 becomes 30 and shows "30%".
			double ratio = value * 100.0;
			m_saleRatio.text = ratio.ToString("F0") + "%";
		}
	}

	public bool isSaleVisible
	{
		set
		{
			m_flagSale.gameObject.SetActive(value);
			// With the flag shown, the percentage sits at y 2 at half scale; without it, it moves
			// up to y 14 at 0.7 scale.
			if (value)
			{
				m_saleRatio.transform.localPosition = new Vector3(0f, 2f, -1f);
				m_saleRatio.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
			}
			else
			{
				m_saleRatio.transform.localPosition = new Vector3(0f, 14f, -1f);
				m_saleRatio.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
			}
			
		}
	}

	public bool isSoledOut
	{
		set
		{
			// The sale items are hidden whenever sold out is true,
			// and the sold-out flag and the go label show.
			m_flagSale.gameObject.SetActive(!value);
			m_saleRatio.gameObject.SetActive(!value);
			m_flagSoldOut.gameObject.SetActive(value);
			m_textGo.gameObject.SetActive(value);
		}
	}

	/// <summary>
	/// A new car's tag shows no discount percentage.
	/// </summary>
	public bool isNew
	{
		set
		{
			m_saleRatio.gameObject.SetActive(!value);
		}
	}

	public bool showNewLabel
	{
		set
		{
			m_flagNew.gameObject.SetActive(value);
		}
	}

	public bool enableTail
	{
		set
		{
			m_tail.SetActive(value);
		}
	}

	/// <summary>
	/// The half tag shows the percentage alone, without the sale flag.
	/// </summary>
	public bool isHalf
	{
		set
		{
			isSaleVisible = !value;
		}
	}

	public bool isUseDarkFont
	{
		set
		{
			// Among the materials the manager returns for the go label's font, picks the first
			// with the dark-font or GUI name; if none matches, the material is left as it was.
			if (value)
			{
				var mats = m_fontMaterialMgr.FindAvaliableMaterialsByFont(m_textGo.font);
				for (var i = 0; i < mats.Length; i++)
				{
					if (mats[i].name == "AdobeHeitiStd-Regular_ZGreater")
					{
						m_textGo.material = mats[i];
						break;
					}
				}
			}
			else
			{
				var mats = m_fontMaterialMgr.FindAvaliableMaterialsByFont(m_textGo.font);
				for (var i = 0; i < mats.Length; i++)
				{
					if (mats[i].name == "AdobeHeitiStd-Regular_GUI")
					{
						m_textGo.material = mats[i];
						break;
					}
				}
			}
		}
	}
}
