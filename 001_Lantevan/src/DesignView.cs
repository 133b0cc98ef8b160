/*
 * Connects the color and decal pickers to the order list. Each selection is forwarded to this
 * view's listeners, mirrored into the order list, and its cost is written into the static
 * CustomizeOrderRecoder. Colors use the recorder's first slot and decals use the second. When
 * GarageController confirms a design, the confirmed color and decal are pushed back into both
 * pickers before the recorder restores its color and decal.
 */
using UnityEngine;
using System;
using System.Collections.Generic;



public class DesignView : MonoBehaviour
{    
	public event System.Action<int, ColorDesignBox.ColorItemSetting> delegateOnColorSelected;

	public event System.Action<int, DecalDesignBox.DecalItemSetting> delegateOnDecalSelected;

	[SerializeField] private ColorDesignBox colorDesignBox;

    [SerializeField] private DecalDesignBox decalDesignBox;

    [SerializeField] private GarageOrderList orderList;

    [SerializeField] private DecalBonusPanelView decalBonusPanel;

    private void Awake()
    {
        colorDesignBox.delegateOnItemSelected += OnColorSelected;

        decalDesignBox.delegateOnItemSelected += OnDecalSelected;

        transform.localPosition = new Vector3(0, 0, -3);

        // GarageController's event is static, so OnDestroy has to remove this handler or the event
        // keeps calling into a destroyed view.
        GarageController.delegateOnConfirmDesign += OnConfirmDesign;
    }

    private void OnDestroy()
    {
       colorDesignBox.delegateOnItemSelected -= OnColorSelected;

        decalDesignBox.delegateOnItemSelected -= OnDecalSelected;

        GarageController.delegateOnConfirmDesign -= OnConfirmDesign;
    }

    private void OnColorSelected(int index, ColorDesignBox.ColorItemSetting setting)
    {
        delegateOnColorSelected(index, setting);

        // When checkmarkStatus is false, the cost is rounded up; for example, ExchangeDiamond 10
        // with PriceModify 1.25 gives 12.5 and records 13. When it is true, the recorded cost is
        // 0.
        if (!setting.checkmarkStatus)
        {
            orderList.SetColorItem(setting.c, false, setting.PriceType, setting.ExchangeDiamond);
            CustomizeOrderRecoder.CoinType = setting.PriceType;
            CustomizeOrderRecoder.ExchangeCoin = Mathf.CeilToInt((float)(setting.ExchangeDiamond * UserProfile.instance.PriceModify));
        }
        else
        {
            orderList.SetColorItem(setting.c, true, setting.PriceType, setting.ExchangeDiamond);
            CustomizeOrderRecoder.CoinType = setting.PriceType;
            CustomizeOrderRecoder.ExchangeCoin = 0;
        }
    }

    private void OnDecalSelected(int index, DecalDesignBox.DecalItemSetting setting)
    {
        delegateOnDecalSelected(index, setting);

        // Decal cost also applies the item's DiscountRate before rounding up: 10 × 0.5 × 1.25 =
        // 6.25, which records 7. An owned decal records 0.
        if (!setting.OwnedStatus)
        {
            orderList.SetDecalItem(setting.DecalID, false, setting.PriceType, setting.ExchangeDiamond, setting.DiscountRate, setting.HotIndex, setting.RarityIndex);
            CustomizeOrderRecoder.CoinTypeSecond = setting.PriceType;
            CustomizeOrderRecoder.ExchangeCoinSecond = Mathf.CeilToInt((float)(setting.ExchangeDiamond * setting.DiscountRate * UserProfile.instance.PriceModify));
        }
        else
        {
            orderList.SetDecalItem(setting.DecalID, true, setting.PriceType, setting.ExchangeDiamond, setting.DiscountRate, setting.HotIndex, setting.RarityIndex);
            CustomizeOrderRecoder.CoinTypeSecond = setting.PriceType;
            CustomizeOrderRecoder.ExchangeCoinSecond = 0;
        }
    }

    /// <summary>
    /// Both pickers are filled before the order list, which receives the same two lists.
    /// </summary>
    public void Show(List<ColorDesignBox.ColorItemSetting> colorSettings, List<DecalDesignBox.DecalItemSetting> decalSettings)
    {
        decalDesignBox.Show(decalSettings);

        colorDesignBox.Show(colorSettings);

        orderList.Show(colorSettings, decalSettings);
    }

    public void Hide()
    {
        colorDesignBox.Hide();

        decalDesignBox.Hide();

        orderList.Hide();
    }

    private void OnConfirmDesign(Color color, int decal)
    {
        colorDesignBox.ConfirmDesignColor(color);

        decalDesignBox.ConfirmDesignDecal(decal);

        CustomizeOrderRecoder.RestoreColorAndDecal();
    }
}
