/*
 * Sets up the garage scene on Awake by spawning its UI, registering a priority-10 back handler,
 * binding a press callback on the upper middle part and subscribing to interstitial dismissal to
 * show the feature ad. OnDestroy pops the back handler and removes the ad subscription.
 */
using System;
using UnityEngine;

public class GarageSceneEntry : MonoBehaviour
{
    public GameAdShow featureAD;
    #region Unity Inspector
    [SerializeField]
    private TouchableObject m_midUpPart;
    [SerializeField]
    private TopNotificationChecker m_notificationWay;
    #endregion

    //需要静态化来减少委托开销
    static Action m_buttonBackCallback;
    static Func<bool> m_midUpDownCallback;

    void Awake()
    {
        var garagePrefab = UIPrefabManager.Load("Garage/GarageUI");
        Instantiate(garagePrefab);
        //按下返回键
        if (m_buttonBackCallback == null)
        {
            // On the entry page, back opens Settings instead of leaving the scene; on any other
            // page it steps back one page.
            m_buttonBackCallback = () =>
            {
                if (GaragePageController.CurrentPage == GaragePageController.PageType.Entry)
                {
                    GaragePageController.ToPage(GaragePageController.PageType.Setting, false);
                }
                else
                {
                    GaragePageController.Back();
                }
            };
        }
        //进入车库头优先级为10
        BackController.PushBackEvent(m_buttonBackCallback, 10);

        //绑定进入继续游戏触发条件
        if (m_midUpDownCallback == null)
        {
            m_midUpDownCallback = () =>
            {
                return true;
            };
        }
        m_midUpPart.SetDownEvent(m_midUpDownCallback);

        // This is removed in OnDestroy, because the static event would otherwise keep calling into
        // this destroyed object's featureAD.
        ADController.onChartboostInterstitialDismiss += OnFeatureAdShow;
        m_notificationWay.enabled = GaragePageController.isGarageScene;
    }

    private void OnDestroy()
    {
        BackController.Pop(10);
        ADController.onChartboostInterstitialDismiss -= OnFeatureAdShow;
    }

    void OnFeatureAdShow()
    {
        featureAD.Show();
    }
}
