/*
 * A dialog that shows a club ranking season's rewards. Awake fills the fixed labels. Setup wires
 * the close button and, when award data is present, fills in your club's own reward, one row per
 * ranked club, the season number and the claim state. OnShow resets the background scale and mask
 * alpha, then tweens both in over 0.2 seconds. OnHide stops the background tween and deactivates
 * the dialog.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubRankAwardDialog : IDialog
{
    public GameObject ClubAwardItemPrefab;

    [SerializeField]
    private NativeTextSprite seasonNum;
    [SerializeField]
    private NativeTextSprite awardList;
    [SerializeField]
    private NativeTextSprite RankingInfo;
    [SerializeField]
    private AwardView prefabAwardView;
    [SerializeField]
    private NativeTextSprite textClubRewardNone;
    [SerializeField]
    private Sprite RankingButton;
    [SerializeField]
    private RGBARectangle mask;
    [SerializeField]
    private Sprite background;
    [SerializeField]
    private GameObject canClaim;
    [SerializeField]
    private GameObject noRankAward;
    [SerializeField]
    private NativeTextSprite tipText;


    private void Awake()
    {
        transform.localPosition = new Vector3(0f, 0f, -1f);
        mask.touchableObject.SetDownEvent(() => { return true; });
        RankingInfo.text = StringConfig.GetString("textClubReward1");
        textClubRewardNone.SetTextWithLimitWidth(StringConfig.GetString("textClubReward2"), 350f);
        tipText.SetTextWithLimitWidth(StringConfig.GetString("titleClubReward1") + StringConfig.GetString("textClubReward3"), 300f);
    }

    private int SeasonNum
    {
        set
        {
            seasonNum.text = StringConfig.GetString("DialogSeason") + " " + value;
        }
    }

    private int AwardNum
    {
        set
        {
            awardList.text = string.Format(StringConfig.GetString("titleClubReward"), value);
        }
    }

    private bool CanClaim
    {
        set
        {
            canClaim.gameObject.SetActive(value);
            noRankAward.gameObject.SetActive(!value);
        }
    }

    public void Setup(ClubRankAwardDialogSetting setting)
    {
        // The caller's close callback runs before Hide.
        RankingButton.touchableObject.SetClickEvent(() =>
                                              {
            if (setting.onCloseTapped != null)
            {
                setting.onCloseTapped();
            }
            Hide();
        });

        // The reward lists, season and claim lines are all guarded by this null check.
        if (setting.GetAwards != null)
        {
            // mysurelist.rank is passed as the claim value, so a positive rank shows the award
            // view and zero or less shows the no-reward text.
            SetMyClubAward(setting.GetAwards.mysurelist.reward_type, setting.GetAwards.mysurelist.rank);
            for (int i = 0; i < setting.GetAwards.simplelist.Count; i++)
                AddClubAwardItem(setting.GetAwards.simplelist[i]);

            SeasonNum = setting.GetAwards.seasonid;
            AwardNum = setting.GetAwards.canaward;
            // A positive canaward shows the claim block; zero or less shows the no-rank-award
            // block instead.
            CanClaim = (setting.GetAwards.canaward > 0);
        }
    }

    private void AddClubAwardItem(SimpleGuildInfo item)
    {
        GameObject g = GameObject.Instantiate(ClubAwardItemPrefab as GameObject) as GameObject;
        ClubAwardItemView awardItem = g.GetComponent<ClubAwardItemView>();
        awardItem.transform.parent = background.transform;
        // Rows are spaced 85 units apart by rank: rank 1 sits at y 25, rank 2 at -60 and rank 3 at
        // -145.
        awardItem.transform.localPosition = new Vector3(0, 25 - 85 * (item.rank - 1), -1);
        awardItem.rank = item.rank;
        awardItem.award = item.reward_num;
        awardItem.awardType = item.reward_type;
        awardItem.ClubID = item.guildinfo.iconid;
        awardItem.ClubFlag = item.guildinfo.nationId;
        awardItem.ClubScore = item.glory_score;
        awardItem.SetClubMember(item.name, item.level);
    }

    private void SetMyClubAward(AwardType awardType, int claimValue)
    {
        prefabAwardView.gameObject.SetActive(claimValue > 0);
        textClubRewardNone.gameObject.SetActive(claimValue <= 0);

        // Type and value are written even when the award view is hidden.
        prefabAwardView.Type = awardType;
        prefabAwardView.Value = claimValue;
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);

        // Stopping any running tween first means a repeated show restarts the scale animation from
        // zero.
        iTween.Stop(background.gameObject);
        background.transform.localScale = new Vector3(0f, 0f, 1f);
        mask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);

        iTween.ScaleTo(background.gameObject, iTween.Hash(
            "scale", new Vector3(1f, 1f, 1f),
            "time", 0.2f,
            "easetype", iTween.EaseType.easeOutExpo));

        // The mask alpha tweens from 0 to 0.7, with iTween calling OnMaskUpdate by name on each
        // step.
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0,
            "to", 0.7f,
            "time", 0.2f,
            "onupdate", "OnMaskUpdate"));
    }

    /// <summary>
    /// Invoked by name through iTween's onupdate, so renaming this method stops the fade.
    /// </summary>
    void OnMaskUpdate(float currentValue)
    {
        mask.meshWrapper.Color = new Color(0f, 0f, 0f, currentValue);
    }

    protected override void OnHide()
    {
        // The background tween is stopped before deactivation so that it does not resume on the
        // next show.
        iTween.Stop(background.gameObject);
        gameObject.SetActive(false);
    }
}
