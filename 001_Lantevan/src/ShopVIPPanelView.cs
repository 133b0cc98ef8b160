/*
 * Builds the VIP shop panel from a VIP status view, a short countdown and one purchase item for
 * each package in VIPPackageController, laid out in a horizontal row. The panel starts hidden.
 * Show refreshes the status and countdown from UserProfile, and VIP end-time updates restart the
 * countdown only while the user is VIP. Buy buttons pass their package to
 * VIPPackageController.Buy.
 */
using UnityEngine;
using System;
using Lantevan.Jallabex.Protocol.GameData;

public class ShopVIPPanelView : MonoBehaviour
{
    [SerializeField]
    private GameObject vipItemPrefab;

    [SerializeField]
    private GameObject vipViewPrefab;
    private VipView vipView;

    [SerializeField]
    private GameObject shortTimeCountPrefab;
    private ShortTimeCountView shortTimeCount;

    [SerializeField]
    private TextureRegion[] vipImages;

    void Awake()
    {
        vipView = (Instantiate(vipViewPrefab) as GameObject).GetComponent<VipView>();
        vipView.transform.parent = this.transform;
        vipView.transform.localScale = new Vector3(1f, 1f, 1f);
        vipView.transform.localPosition = new Vector3(-315f, 170f, -1f);

        shortTimeCount = (Instantiate(shortTimeCountPrefab) as GameObject).GetComponent<ShortTimeCountView>();
        shortTimeCount.transform.parent = this.transform;
        shortTimeCount.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        shortTimeCount.transform.localPosition = new Vector3(200f, 167f, -1f);

        // Deactivated before the items are built; Show reactivates the panel.
        gameObject.SetActive(false);

        for (int i = 0; i < VIPPackageController.Count; i++)
        {
            var package = VIPPackageController.GetPackage(i);
            CreateShopVIPItem(package, i);
        }

        // Unsubscribed in OnDestroy so a destroyed panel is not called back.
        UserProfile.delegateOnVIPEndTimeUpdate += OnVIPTimeUpdate;
    }

    void OnDestroy()
    {
        UserProfile.delegateOnVIPEndTimeUpdate -= OnVIPTimeUpdate;
    }
    
    private void CreateShopVIPItem(VipToolInfo package, int count)
    {
        var item = (Instantiate(vipItemPrefab) as GameObject).GetComponent<ShopVIPItemView>();

        item.transform.parent = this.transform;
        // x = -300 + 200 × index: package 0 sits at -300, package 1 at -100 and package 2 at 100.
        item.transform.localPosition = new Vector3(-300 + 200 * count, 0f, -1f);
        // The package index is cast straight to VIPStatus, so package order must match the enum
        // order.
        item.Status = (ShopVIPItemView.VIPStatus)count;
        item.Image = vipImages[count];
        // Seconds are converted to whole days by truncation: 259200 s gives 3, and 86399 s gives
        // 0.
        item.Days = (int)TimeSpan.FromSeconds(package.VipTime).TotalDays;
        item.SetPrice(package.PurchaseType, package.PurchaseNum);
        item.SetBuyEvent(()=>{
            BuyVIPItem(package);
        });
    }

    private void OnVIPTimeUpdate(TimeSpan time)
    {
        // Updates are ignored for non-VIP users, and the countdown's expiry callback does nothing.
        if (UserProfile.IsVip)
        {
            shortTimeCount.StartTimeCount(time, () => { });
        }
    }

    private void BuyVIPItem(VipToolInfo p)
    {
       VIPPackageController.Buy(p);
    }

    public void Show()
    {
        gameObject.SetActive(true);

        vipView.IsVip = UserProfile.IsVip;
        // VipDays is only written for VIP users; otherwise it keeps its earlier value.
        if (UserProfile.IsVip)
        {
            vipView.VipDays = UserProfile.VIPRestTime;
        }

        if (UserProfile.IsVip)
        {
            shortTimeCount.gameObject.SetActive(true);
            shortTimeCount.StartTimeCount(UserProfile.VIPRemain, () => { });
        }
        else
        {
            // Non-VIP users see no countdown at all.
            shortTimeCount.gameObject.SetActive(false);
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
