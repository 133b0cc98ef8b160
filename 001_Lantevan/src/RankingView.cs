/*
 * Drives a ranking screen with tabbed club and player panels. In Awake each tab's click goes to
 * RankingController.SelectTab with that tab's index, and SelectTab here restyles the tabs and
 * shows the matching panel. Awake also clones a loading-circle child from a prefab and keeps it
 * hidden until ShowNetworkCircle places it. Show slides the screen in with iTween and darkens the
 * backdrop. When the slide ends, OnShowEnd refreshes both panels' touch clip bounds so they are
 * computed at the resting position.
 */
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
public class RankingView : MonoBehaviour
{
    /// <summary>
    /// Tab 0 uses the Top pair of regions (selected or unselected); every other tab uses the Second
    /// pair, as chosen in SelectTab.
    /// </summary>
    [SerializeField] private TextureRegion m_TopRegion;            //前排
    [SerializeField] private TextureRegion m_TopNormalRegion;      //前排 未选
    [SerializeField] private TextureRegion m_SecondRegion;         //后排
    [SerializeField] private TextureRegion m_SecondNormalRegion;   //后排 未选
    [SerializeField] private Sprite[] m_Tabs;
    [SerializeField] private CommonButton m_BackButton;
    [SerializeField] private ClubRankControlView m_ClubRankControlView;
    [SerializeField] private PlayerRankControlView m_PlayerRankControlView;
    [SerializeField] private GameObject m_NetworkLoading;

    private NetworkCircle m_NetworkCircle;
    [SerializeField] private TipPointView m_ClubInools;
    [SerializeField] private TipPointView m_FriendInools;
    void Awake()
    {
        for (var i = 0; i < m_Tabs.Length; i++)
        {
            // Copy the loop counter so each closure keeps its own tab index; a for-loop variable
            // is shared, and capturing it directly would give every tab the final value.
            var index = i;
            m_Tabs[i].touchableObject.SetClickEvent(
                () =>
                {
                    RankingController.SelectTab(index);
                    AudioController.PlayTabClick();
                });
        }

        m_BackButton.touchableObject.SetClickEvent(
            () =>
            {
                AudioController.PlayBack();
                GaragePageController.Back();
            });

        // The circle is cloned from the prefab and parented under this view, then hidden until
        // ShowNetworkCircle moves and shows it.
        m_NetworkCircle = ((GameObject)Instantiate(m_NetworkLoading)).GetComponent<NetworkCircle>();
        m_NetworkCircle.transform.parent = transform;
        m_NetworkCircle.transform.localPosition = new Vector3(0, 0, -20);
        HideNetworkCircle();
    }

    /// <summary>
    /// Write-only setters that forward badge counts to the tip views; SelectTab hides the matching
    /// badge once its tab is opened.
    /// </summary>
    public int clubInoolsCount { set { m_ClubInools.tipNumber = value; } }
    public int friendInoolsCount { set { m_FriendInools.tipNumber = value; } }

    public void ShowNetworkCircle(Vector2 pos)
    {
        // Only x and y come from the caller; z stays at -20, the same depth Awake sets.
        m_NetworkCircle.transform.localPosition = new Vector3(pos.x, pos.y, -20);
        m_NetworkCircle.Show();
    }

    public void HideNetworkCircle()
    {
        m_NetworkCircle.Hide();
    }


    public ClubRankControlView club
    {
        get
        {
            return m_ClubRankControlView;
        }
    }

    public PlayerRankControlView friend
    {
        get
        {
            return m_PlayerRankControlView;
        }
    }

    /// <summary>
    /// The selected tab gets the highlighted region and stops taking touches, so tapping it again
    /// does nothing. For example, index 1 gives tab 0 TopNormal and touchable, and tab 1 Second and
    /// not touchable.
    /// </summary>
    public void SelectTab(int index)
    {
        for (var i = 0; i < m_Tabs.Length; i++)
        {
            if (i == 0)
            {
                m_Tabs[0].SetImageRegion(i == index ? m_TopRegion : m_TopNormalRegion);
                m_Tabs[i].touchableObject.IsTouchEnable = i != index; ;
            }
            else
            {
                m_Tabs[i].SetImageRegion(i == index ? m_SecondRegion : m_SecondNormalRegion);
                m_Tabs[i].touchableObject.IsTouchEnable = i != index; ;
            }

        }

        // Only indices 0 and 1 have panels, so any other index hides both. Opening a panel also
        // hides its badge.
        if (index == 0)
        {
            m_ClubRankControlView.Show();
            m_ClubInools.gameObject.SetActive(false);
        }
        else
            m_ClubRankControlView.Hide();
        if (index == 1)
        {
            m_PlayerRankControlView.Show();
            m_FriendInools.gameObject.SetActive(false);
        }
        else
            m_PlayerRankControlView.Hide();
    }


    public void Show()
    {

        gameObject.SetActive(true);
        // Starts 854 units up and tweens to the origin over 0.5 seconds; iTween calls OnShowEnd by
        // name through the oncomplete message.
        transform.localPosition = new Vector3(0, 854, -9);

        iTween.MoveTo(gameObject,
            iTween.Hash("islocal", true, "position", new Vector3(0, 0, -9), "time", 0.5f,
                "easetype", iTween.EaseType.linear, "oncomplete", "OnShowEnd"));

        BlackFade.FadeTo(0.5f, 0.8f);


    }

    void OnShowEnd()
    {
        m_ClubRankControlView.UpdateChildrensTouchClipBounds();
        m_PlayerRankControlView.UpdateChildrensTouchClipBounds();
    }

    public void Hide()
    {
        BlackFade.FadeTo(0.5f, 0f);
        // The slide is stopped before the object is deactivated, so an unfinished slide does not
        // reach OnShowEnd.
        iTween.Stop(gameObject);
        gameObject.SetActive(false);
    }
}
