/*
 * Drives the sliding race info panel on the world map: six tier tabs, a detail panel, and a
 * car-picking list that replaces the details before a race. WorldMapController events feed it.
 * League selection slides the panel in and computes each tab's status. Tier selection moves the
 * tab highlight and refreshes the details. Event unselection slides the panel away and hides it.
 * Tab statuses must be set before SelectT runs, because the details copy the selected tab's
 * status.
 */
using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Race;
using UnityEngine;

public class RacingInfoPanelView : BaseMonoBehaviour
{
    [SerializeField]
    private GameObject hgk;
    [SerializeField]
    private Sprite hgl;
    [SerializeField]
    private Sprite hgm;
    [SerializeField]
    private Sprite ࣉ;
    [SerializeField]
    private WorldMapDesPanel ࡪ;
    [SerializeField]
    private PickingCarPanelView hgn;
    [SerializeField]
    private GameObject hgr;
    [SerializeField]
    private CommonButton ࠨ;
    [SerializeField]
    private Sprite hgs;

    private List<RacingInfoTabView> tabs = new List<RacingInfoTabView>();
    private RacingInfo racingInfo;
    private List<PickingCarPanelView.PickingCarItemSetting> pickingCarSettings;
    private bool keepPosition;
    private RacingInfoTabView selectedTab;

    private void Awake()
    {
        // These handlers on static WorldMapController events are removed in OnDestroy; otherwise
        // the static events would keep calling into a destroyed panel.
        WorldMapController.delegateOnLeagueSelected += OnLeagueSelected;
        WorldMapController.delegateOnEventUnSelected += OnEventUnSelected;
        WorldMapController.delegateOnTierSelected += SelectT;
        hgn.delegateOnItemSelected += OnCarSelected;
        InitTabBar();
        // If the current tier has elimination, the race starts at once. Otherwise the car list is
        // shown first so that a car can be picked.
        hgm.touchableObject.SetClickEvent(delegate() {
            if (WorldMapController.CurrentRS.currentTier.hasElimination) {
                WorldMapController.ToRace();
            } else {
                ToCarListPanel();
            }
        });
        ࣉ.touchableObject.SetClickEvent(delegate() {
            WorldMapController.ToRace();
        });
        hgs.touchableObject.SetDownEvent(delegate() {
            return true;
        });
        ࠨ.touchableObject.SetClickEvent(delegate() {
            // Picks a random car from the collection for the selected tier index and opens the
            // Booth scene with that car preselected.
            BoothController.PreSelectCarID = GameConfig.Instance.carOption.RandomInT((CarDataCollection.Collection)WorldMapController.CurrentRS.selectedTierIndex).carId;
            SceneController.ToScene(SceneController.Type.Booth, null, true);
        });
    }

    private void Start()
    {
        // The panel starts hidden below the screen, in the info view, with every tab active.
        // OnLeagueSelected later activates it and tweens it up to (0, 0, -1) over 0.5 s.
        ToRacingInfoPanel();
        Vector3 startPosition = Camera2D.Instance.FitPosition(new Vector3(0f, -450f, -1f));
        transform.localPosition = startPosition;
        gameObject.SetActive(false);
        EnableSelection();
    }

    private void OnDestroy()
    {
        WorldMapController.delegateOnLeagueSelected -= OnLeagueSelected;
        WorldMapController.delegateOnEventUnSelected -= OnEventUnSelected;
        WorldMapController.delegateOnTierSelected -= SelectT;
        hgn.delegateOnItemSelected -= OnCarSelected;
    }

    private void OnLeagueSelected(LeagueSetting league)
    {
        if (!keepPosition) {
            gameObject.SetActive(true);
            Vector3 targetPosition = new Vector3(0f, 0f, -1f);
            iTween.MoveTo(gameObject, iTween.Hash(new object[]
            {
                   "islocal",
                   true,
                   "position",
                   targetPosition,
                   "time",
                   0.5f
            }));
        }
        // Exit and ToAward take priority over the hurry flag, which takes priority over Waiting.
        // For example, a Waiting tier with isHurry set shows Hurry. An eliminating tier with any
        // other race status keeps its previous tab status.
        for (int i = 0; i < 6; i++) {
            LeagueTierSetting tier = league.GetTierSetting(i);
            if (tier.hasElimination) {
                if (tier.raceStatus == RaceStatus.Exit) {
                    tabs[i].TabStatus = RacingInfoTabView.Status.Exit;
                } else if (tier.raceStatus == RaceStatus.ToAward) {
                    tabs[i].TabStatus = RacingInfoTabView.Status.Award;
                } else if (tier.isHurry) {
                    tabs[i].TabStatus = RacingInfoTabView.Status.Hurry;
                } else if (tier.raceStatus == RaceStatus.Waiting) {
                    tabs[i].TabStatus = (WorldSetting.HasEventHappenForLeagueTier(tier.raceUUID) ? RacingInfoTabView.Status.RacingAndEventHappen : RacingInfoTabView.Status.Racing);
                }
            } else {
                tabs[i].TabStatus = RacingInfoTabView.Status.BeforeRacing;
            }
        }
        // Called only after every status is set, because OnUpdateDetailInfo reads the selected
        // tab's status.
        SelectT(league.currentTier);
        bool showFirstDetail = !league.isTipEnable;
        bool showSecondDetail = !league.isNitroEnable;
        bool isHalfMile = league.mile == RacingLen.HalfMile;
        ࡪ.SetDetails(showFirstDetail, showSecondDetail, isHalfMile);
    }

    private void OnEventUnSelected()
    {
        if (gameObject.activeSelf && !keepPosition) {
            Vector3 targetPosition = new Vector3(0f, -200f, -1f);
            // When the 0.5 s move to (0, -200, -1) ends, iTween calls OnEventUnSelectedComplete by
            // name on this object, so renaming that method would stop the panel from hiding.
            iTween.MoveTo(gameObject, iTween.Hash(new object[]
            {
                   "islocal",
                   true,
                   "position",
                   targetPosition,
                   "time",
                   0.5f,
                   "oncomplete",
                   "OnEventUnSelectedComplete",
                   "oncompletetarget",
                   gameObject
            }));
        }
    }

    private void OnEventUnSelectedComplete()
    {
        ToRacingInfoPanel();
        gameObject.SetActive(false);
    }

    private void OnCarSelected(int index, PickingCarPanelView.PickingCarItemSetting setting)
    {
        WorldMapController.SelectCar(setting.carId);
    }

    /// <summary>
    /// tier.tierIndex indexes tabs directly, so it must be between 0 and 5.
    /// </summary>
    private void SelectT(LeagueTierSetting tier)
    {
        if (selectedTab != null) {
            selectedTab.IsSelected = false;
        }
        tabs[tier.tierIndex].IsSelected = true;
        selectedTab = tabs[tier.tierIndex];
        ToRacingInfoPanel();
        OnUpdateDetailInfo(tier);
    }

    private void OnUpdateDetailInfo(LeagueTierSetting tier)
    {
        ࡪ.economyAward.AType = WorldMapController.EconomyAwardType;
        ࡪ.gloryAward.AType = AwardType.Glory;
        // Award slots 0 to 2 read entries 1 to 3 of the WorldMapController arrays, so slot 0 shows
        // awardGotTypes[1].
        for (int i = 0; i < 3; i++) {
            ࡪ.economyAward.SetAwardValue(i, WorldMapController.awardGotTypes[i + 1]);
            ࡪ.gloryAward.SetAwardValue(i, WorldMapController.awardCountTypes[i + 1]);
        }
        // The title, description and fuel cost come from WorldMapController.CurrentRS, not from
        // the tier argument.
        ࡪ.title = WorldMapController.CurrentRS.title;
        ࡪ.description = WorldMapController.CurrentRS.description;
        ࡪ.fuelCost = WorldMapController.CurrentRS.fuelCost;

        ࡪ.status = tabs[tier.tierIndex].TabStatus;
        if (tier.hasElimination) {
            // The countdown starts from the time remaining until expireTime and has an empty
            // completion callback.
            ࡪ.StartTimeCount(tier.expireTime - DateTime.Now, delegate {
            });
        }
        if (tier.raceType == RacingType.DailyLadder)
        {
            ࡪ.showRankInfo = true;
            ࡪ.SetRankInfo(tier.rankIndex, tier.rankScore);
        }
        else
        {
            ࡪ.showRankInfo = false;
        }
    }

    /// <summary>
    /// When true, league selection and event unselection leave the panel where it is instead of
    /// sliding it.
    /// </summary>
    public bool KeepPosition {
        set {
            keepPosition = value;
        }
    }

    private void InitTabBar()
    {
        hgl.touchableObject.SetDownEvent(() =>
        {
            return true;
        });
        for (int i = 0; i < 6; i++)
        {
            int index = i;
            RacingInfoTabView component = (Instantiate(hgk) as GameObject).GetComponent<RacingInfoTabView>();
            component.transform.parent = hgl.transform;
            // Tabs sit 106 units apart starting at x = -383 and step 0.1 in z, so tab 2 lands at
            // (-171, -10, -0.8). RacingInfoTabView uses the same formula when a tab is unselected.
            component.transform.localPosition = new Vector3((float)(-383 + 106 * index), -10f, -1f + 0.1f * (float)index);
            component.TabIndex = index;
            component.TabStatus = RacingInfoTabView.Status.BeforeRacing;
            component.IsSelected = false;
            component.touchableObject.SetClickEvent(() =>
            {
                // The click does not highlight the tab itself. Highlighting happens in SelectT,
                // which this panel subscribes to delegateOnTierSelected.
                WorldMapController.SelectT(index);
                AudioController.PlayTabClick();
            });
            tabs.Add(component);
        }
    }

    public void EnableSelection()
    {
        for (int i = 0; i < tabs.Count; i++)
        {
            tabs[i].gameObject.SetActive(true);
        }
    }

    private void ToCarListPanel()
    {
        ࣉ.gameObject.SetActive(true);
        List<PickingCarPanelView.PickingCarItemSetting> settings = WorldMapController.GeneratePickingCarlSettingList();
        // An empty list hides the picking panel and shows hgr instead. In both cases hgm and the
        // details are hidden, and ࣉ, whose click starts the race, is shown.
        if (settings.Count > 0) {
            hgn.Show(settings);
            hgr.SetActive(false);
        }
        else {
            hgn.Hide();
            hgr.SetActive(true);
        }
        hgm.gameObject.SetActive(false);
        ࡪ.Hide();
    }

    private void ToRacingInfoPanel()
    {
        hgm.gameObject.SetActive(true);
        ࡪ.Show();
        ࣉ.gameObject.SetActive(false);
        // Hiding the picking panel destroys its items, so the next ToCarListPanel builds them
        // again from fresh settings.
        hgn.Hide();
        hgr.SetActive(false);
    }

}
