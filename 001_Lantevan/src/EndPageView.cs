/*
 * Runs the end-of-race results screen. Awake hooks three static events: the loader's finish event
 * caches both car screenshots, the submit event can re-point the Next button, and the show event
 * fills the versus and bonus panels from a RacingResult, then starts a timed reveal coroutine. The
 * coroutine brings in the result stamp, the messages, the panels, the buttons and the top bar
 * counters. It then waits for a level-up dialog and a glory dialog in turn, and on a win ends with
 * RateController.TryLoad. Car images appear only if the load event fires before the show event.
 */
using System;
using System.Collections;
using UnityEngine;

public class EndPageView : MonoBehaviour
{
    public GameObject PrefabTopBar;
    private TopBar topBar;

    private DataPanelView dataPanel;
    private VSPanelView vsPanel;

    private Sprite ShareBtn;
    private Sprite NextBtn;

    private TextureRegion mPlayerTexture;
    private TextureRegion mOpponentTexture;
    
    /// <summary>
    /// Length in seconds of each button's slide-in. The Next button starts half of it (0.2 s) after
    /// the Share button.
    /// </summary>
    private float btnIdleDelayBase = 0.4f;
    /// <summary>
    /// Seconds from vsPanel's slide to dataPanel's slide. The coroutine subtracts the 0.5 s and 0.1
    /// s waits that already run in between, so it waits 1.1 s more.
    /// </summary>
    private float showStampDelay = 1.7f;
    /// <summary>
    /// Seconds between dataPanel's slide and the buttons appearing.
    /// </summary>
    private float showButtonDelay = 2.5f;

    // 胜利 失败 单人时的 stamp 和 message 图片
    [SerializeField]
    private GameObject _ShowResultArea;
    [SerializeField]
    private Sprite coreStampImg;
    [SerializeField]
    private GameObject stampEffect;
    [SerializeField]
    private Sprite leftMessage;
    [SerializeField]
    private Sprite rightMessage;
    [SerializeField]
    private TextureRegion winMessage1;
    [SerializeField]
    private TextureRegion loseMessage1;
    [SerializeField]
    private TextureRegion winMessage2;
    [SerializeField]
    private TextureRegion loseMessage2;
    [SerializeField]
    private TextureRegion singleMessage1;
    [SerializeField]
    private TextureRegion singleMessage2;

    /// <summary>
    /// Mesh of whiteBg. OnAniBG fades its alpha from 0 to 1, and AniInit resets it to 0.
    /// </summary>
    private RectMesh bgColor;
    [SerializeField]
    private ParticleSystem winEffect;
    [SerializeField]
    private ParticleSystem loseEffect;

    /// <summary>
    /// Horizontal distance from centre where the two messages come to rest: 150 for single-player,
    /// 90 for a win or a loss. They start at ±600 in AniInit.
    /// </summary>
    private float scaleOffset;

    [SerializeField]
    private Sprite whiteBg;

    /// <summary>
    /// Chooses the win or the lose particle effect in ShowEffect, and the win branch of the Share
    /// handler.
    /// </summary>
    private bool isWin;
    
    void Awake()
    { 
        // All three are static events, so OnDestroy must remove the same handlers or they outlive
        // this object.
        RacingLoader.delegateOnLoadFinished += OnLoadEnd;
        EndPageController.delegateOnShow += OnShow;
        RacingController.delegateOnSubmitResult += OnSubmitResult;


        dataPanel = transform.Find("DataPanel").GetComponent<DataPanelView>();
        vsPanel = transform.Find("VSPanel").GetComponent<VSPanelView>();

        // These Sprite components act as buttons through their touchableObject.
        ShareBtn = transform.Find("ShareBtn").GetComponent<Sprite>();
        NextBtn = transform.Find("NextBtn").GetComponent<Sprite>();

        // Default Next action. OnSubmitResult may later install a different one.
        NextBtn.touchableObject.SetClickEvent(()=>
            {
                EndPageController.ToNext();
            }
        );

        transform.localPosition = new Vector3(0, 0, -10f);

		bgColor = whiteBg.meshWrapper;

        // ui
        topBar = (Instantiate(PrefabTopBar) as GameObject).GetComponent<TopBar>();
        // The top bar starts inactive and is only shown once OnShow runs.
        topBar.isContainPlus = true;
        topBar.isCoinPlused = false;
        topBar.isDollorPlused = false;
        topBar.gameObject.SetActive(false);
    }

    void OnLoadEnd(RacingLoader.Context context)
    {
        // Cached until the next OnShow. Without a load event, the player image stays null.
        mPlayerTexture = context.myCarShot;
        mOpponentTexture = context.oppCarShot;
    }

    void Start()
    {
        // Awake has already subscribed, so the events still reach this view while it is hidden.
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        EndPageController.delegateOnShow -= OnShow;
        RacingLoader.delegateOnLoadFinished -= OnLoadEnd;
		RacingController.delegateOnSubmitResult -= OnSubmitResult;
    }

    void OnSubmitResult(RacingResult res, RacingResultDelegate racingResultDelegate)
    {
        // Local copy captured by the click lambda below.
        var temp = racingResultDelegate;
        // When the result must wait, Next calls the delegate's CallOnNext instead of
        // EndPageController.ToNext.
        if (temp.NeedWait)
        {
            NextBtn.touchableObject.SetClickEvent(() =>
            {
                temp.CallOnNext();  
            });
        }
    }

    void OnShow(RacingResult result)
    {
        // Activation has to come first, because Unity cannot start a coroutine on an inactive
        // GameObject.
        topBar.gameObject.SetActive(true);
        gameObject.SetActive(true);

        // Stops any effect still playing from an earlier show, so ShowEffect starts fresh.
        winEffect.Stop();
        loseEffect.Stop();
		
		switch (result.StatusResult)
		{
            // 单人
            case RacingResult.Status.Unknown:
                // Unknown status is treated as a single-player race: no music, wider message
                // spacing.
                vsPanel.status = VSPanelView.Status.Single;
                coreStampImg.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                leftMessage.SetImageRegion(singleMessage1);
                rightMessage.SetImageRegion(singleMessage2);

                isWin = false;
                scaleOffset = 150;
                break;
            // 胜利
            case RacingResult.Status.Win:
                vsPanel.status = VSPanelView.Status.Win;
                coreStampImg.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                leftMessage.SetImageRegion(winMessage1);
                rightMessage.SetImageRegion(winMessage2);

                isWin = true;
                AudioController.Play("winMusic");
                scaleOffset = 90;
				break;
            // 失败
            case RacingResult.Status.Lose:
                vsPanel.status = VSPanelView.Status.Lose;
                // A loss greys out the stamp with a greyscale shader.
                coreStampImg.ChangeShaderTo("DragRacing/GreyScale");
                leftMessage.SetImageRegion(loseMessage1);
                rightMessage.SetImageRegion(loseMessage2);

                isWin = false;
                AudioController.Play("loseMusic");
                scaleOffset = 90;
				break;
		}

        vsPanel.mine.carImage = mPlayerTexture;
	    vsPanel.mine.nickname = RacingController.Player1.UserName;
	    var myInfo = RacingController.Player1;
	    vsPanel.mine.avatarView.SetAvatarID(-1, myInfo.UserId, myInfo.UserName);
        vsPanel.mine.avatarView.frame = myInfo.UserLevel;


	    var myPerforminfo = result.SelfPerformance;

	    vsPanel.mine.raceTime = myPerforminfo.Clutch;
        vsPanel.mine.zeroToSixty = myPerforminfo._30MIRT;
        vsPanel.mine.zeroToOneHundred = myPerforminfo._60MIRT;
         vsPanel.mine.trapSpeed = myPerforminfo.topSpeed;
        bool isRaceData = false;
        // Tutorial races skip every record comparison and leave isRaceData false.
        if (RacingController.RaceType != Lantevan.Jallabex.Protocol.Race.RacingType.Tutorial)
        {
            if (RacingController.RaceLen == Lantevan.Jallabex.Protocol.Race.RacingLen.ForthMile)
            {
                // Seconds are turned into whole milliseconds by truncation, for example 11.2348 s
                // becomes 11234. In any non-tutorial race isRaceData becomes true, whatever these
                // comparisons return.
                vsPanel.mine.isTrisRank = UserProfile.CompareForthMileTime((int)(myPerforminfo.Clutch * 1000f));
                vsPanel.mine.isFourthRank = UserProfile.CompareForthMileFinishSpeed(myPerforminfo.topSpeed);
                isRaceData = true;
            }
            else
            {
                vsPanel.mine.isTrisRank = UserProfile.CompareHalfMileTime((int)(myPerforminfo.Clutch * 1000f));
                vsPanel.mine.isFourthRank = UserProfile.CompareHalfMileFinishSpeed(myPerforminfo.topSpeed);
                isRaceData = true;
            }
            vsPanel.mine.isFullRank = UserProfile.CompareTimeTo60((int)(myPerforminfo._30MIRT * 1000f));
            vsPanel.mine.isBeatRecords = UserProfile.CompareTimeTo100((int)(myPerforminfo._60MIRT * 1000f));
        }

        // Frame type is the gear result shifted by one (0 gives 1). The float star count is
        // truncated to an int.
        vsPanel.mine.tPanel.nFrameType = result.TimeGear.TimeGearResult + 1;
        vsPanel.mine.tPanel.nPeriod = (int)result.TimeGear.Stars;
        vsPanel.mine.speedRankLabel = result.TimeGear.MyPosition.SpeedRank;
        vsPanel.mine.ringRankLabel = result.TimeGear.MyPosition.RingRank;

		// Without a new opponent screenshot, the panel keeps whatever image it already had.
		if (mOpponentTexture != null)
		{
			vsPanel.opponent.carImage = mOpponentTexture;
		}

	    var opponentInfo = RacingController.Player2;
	    // Opponent stats, name and time gear are each filled only when present. In a single-player
	    // race they can be absent.
	    if (result.PlayerPerformance != null)
	    {
	        vsPanel.opponent.raceTime = result.PlayerPerformance.Clutch;
            vsPanel.opponent.zeroToSixty = result.PlayerPerformance._30MIRT;
            vsPanel.opponent.zeroToOneHundred = result.PlayerPerformance._60MIRT;
             vsPanel.opponent.trapSpeed = result.PlayerPerformance.topSpeed;
        }

        if (opponentInfo != null)
	    {
            vsPanel.opponent.nickname = opponentInfo.UserName;
            vsPanel.opponent.avatarView.SetAvatarID(-1, opponentInfo.UserId, opponentInfo.UserName);
            vsPanel.opponent.avatarView.frame = opponentInfo.UserLevel;
	    }

        if (result.OppTimeGear != null)
	    {
            vsPanel.opponent.tPanel.nFrameType = result.OppTimeGear.TimeGearResult + 1;
            vsPanel.opponent.tPanel.nPeriod = (int)result.OppTimeGear.Stars;

            vsPanel.opponent.speedRankLabel = result.OppTimeGear.MyPosition.SpeedRank;
            vsPanel.opponent.ringRankLabel = result.OppTimeGear.MyPosition.RingRank;
	    }


        // BonusData
        dataPanel.raceBonus.bonusValue = result.CoinOfWinning;
        dataPanel.perfectStart.bonusValue = result.CoinOfTip;
        dataPanel.perfectShifts.bonusValue = result.SelfPerformance.perfectCount;
        dataPanel.greatShifts.bonusValue = result.SelfPerformance.greatCount;
        dataPanel.goodShifts.bonusValue = result.SelfPerformance.goodCount;
        dataPanel.decalBonus.bonusValue = result.DecelBonus;
        dataPanel.totalBonus.bonusValue = result.SubtotalCoin;

        // Share
        ShareBtn.touchableObject.SetClickEvent(() =>
        {
            // Share picks one path in priority order: record for any non-tutorial race, then win,
            // then loss when opponent gear data exists, else solo.
            if (isRaceData)
            {
                FacebookController.ShareNewRecord(myInfo.UserName, result.SelfPerformance.Clutch, RacingController.RaceLen);
                return;
            }
            if (isWin)
            {
                FacebookController.ShareWinGame(myInfo.UserName, opponentInfo.UserName, RacingController.RaceLen);


                return;
            }
            if (result.OppTimeGear != null)
            {
                FacebookController.ShareLoseGame(myInfo.UserName, RacingController.RaceLen);
                return;
            }
            FacebookController.ShareAloneGame(myInfo.UserName, RacingController.RaceLen);
        });

		StartCoroutine(_AniPanels(result));
    }
    //---------------------------动画-------------------------------    
    IEnumerator _AniPanels(RacingResult result)
    {
        // Resets positions, scales and alpha, so every show starts from the same layout.
        AniInit();
        
        // PART 0
        vsPanel.AniInit();
        dataPanel.AniInit();
        // A zero wait still yields, so the resets above take effect before any tween starts.
        yield return new WaitForSeconds(0);

        // PART 1
        // 背景出来
        iTween.ScaleTo(coreStampImg.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(1,1,1), "time", 0.25f, "EaseType", iTween.EaseType.easeOutExpo));
        
        // 左右消息出现
        iTween.MoveTo(leftMessage.gameObject, iTween.Hash("islocal", true, "position", new Vector3(-scaleOffset, 0, -2), "time", 0.5f, "delay", 0.25f, "EaseType", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(rightMessage.gameObject, iTween.Hash("islocal", true, "position", new Vector3(scaleOffset, 0, -2), "time", 0.5f, "delay", 0.25f, "EaseType", iTween.EaseType.easeOutElastic));
        yield return new WaitForSeconds(0.5f);

        // PART 2
        AudioController.Play("resultIn");
        yield return new WaitForSeconds(0.25f);
        // Through the onupdate callback, the background alpha rises linearly from 0 to 1 over 0.5
        // s in OnAniBG.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "OnAniBG"));
        // The stamp collapses back to zero height while its effect grows to 1.5×.
        iTween.ScaleTo(coreStampImg.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(1,0,1), "time", 0.25f, "EaseType", iTween.EaseType.easeOutExpo));
        iTween.ScaleTo(stampEffect.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(1.5f, 1.5f, 1), "time", 0.25f, "EaseType", iTween.EaseType.easeOutExpo));

        yield return new WaitForSeconds(0.5f);

        // PART 3
        topBar.Show();
        vsPanel.AniMoveRightAndLeft();

        // SCALE STAMP
        yield return new WaitForSeconds(0.5f);
        // Reparenting makes the stamp effect follow vsPanel. AniInit moves it back under
        // _ShowResultArea.
        stampEffect.transform.parent = vsPanel.transform;
        iTween.ScaleTo(stampEffect.gameObject, iTween.Hash("islocal", true, "scale", new Vector3(0.5f, 0.5f, 1), "time", 0.25f, "EaseType", iTween.EaseType.easeOutBounce));
        iTween.MoveTo(stampEffect.gameObject, iTween.Hash("islocal", true, "position", new Vector3(0, 155, -10), "time", 0.25f, "EaseType", iTween.EaseType.easeOutBounce));

        // PART 4
        yield return new WaitForSeconds(0.1f);
        ShowEffect();

        // 1.7 − 0.5 − 0.1 = 1.1 s, so dataPanel moves 1.7 s after vsPanel started moving.
        yield return new WaitForSeconds(showStampDelay-0.5f-0.1f);
        dataPanel.AniMoveLeft();

        // PART 5
        yield return new WaitForSeconds(showButtonDelay);
        AniMoveBtnLeft();

         topBar.myGlory.ApplyWithAnimation();
        topBar.AniGloryNumber();

        // Parses the counters' current label text as integers to feed the number animations. Text
        // that is not a plain integer throws here.
        var currentGold = int.Parse(topBar.goldValue.text);
        var currentDollor = int.Parse(topBar.dollorValue.text);
 
        topBar.AniGoldNumber(currentGold, true);
        topBar.AniDollarNumber(currentDollor,true);
		
        // Waiting on each coroutine makes the glory dialog appear only after the level-up dialog
        // has closed.
        yield return StartCoroutine(ShowLevelUp(result));
        yield return StartCoroutine(ShowGloryUp(result));

        // 胜利
        if (result.StatusResult == RacingResult.Status.Win)
        {
            RateController.TryLoad();
        }
    }

    IEnumerator ShowLevelUp(RacingResult result)
    {
        // Shown only when the level actually rose.
        if (result.MyLevel > result.MyOldLevel)
        {
            LevelUpDialog dialog = DialogManager.LoadDialog<LevelUpDialog>();

            LevelUpDialogSetting setting = new LevelUpDialogSetting();
            setting.currentLevel = result.MyLevel;
            setting.perfectLaneValue = result.PerfectStarLane;
            setting.rewardGold = result.LevelUpBonus;
            setting.rewardDiamond = result.LevelUpDollor;
            setting.GloryLevelUp = result.GloryLevelUp;
            dialog.Setup(setting);

            dialog.Show();

            // Polls once per frame until the dialog reports it is hidden.
            while (!dialog.IsHide)
            {
                yield return 0;
            }
        } 
    }

    IEnumerator ShowGloryUp(RacingResult result)
    {
		if(result.OldUCF < result.NewUCF)
		{
			// Glory levels are grouped in blocks of five by integer division. Old 5 → new 6 gives
			// 1 > 0, so the dialog shows. Old 6 → new 9 gives 1 = 1, so it does not.
			if ((result.NewUCF - 1) / 5 > (result.OldUCF - 1) / 5)
            {
				GloryUpDialog dialog = DialogManager.LoadDialog<GloryUpDialog>();

				GloryUpDialogSetting setting = new GloryUpDialogSetting();
				setting.gloryLevel = result.NewUCF;
                // An empty callback, so the dialog has something to call.
                setting.callback = delegate { };

				dialog.Setup(setting);
				dialog.Show();

				while (!dialog.IsHide)
				{
					yield return 0;
				}
			}
        } 
    }

    /// <summary>
    /// Per-frame callback named in the ValueTo call in _AniPanels. It receives the tweened value
    /// from 0 to 1.
    /// </summary>
    void OnAniBG(float value)
    {
        bgColor.alpha = value;
    }

    void AniInit()
    {
        // Buttons stay hidden until _AniMoveBtnLeft reveals them.
        ShareBtn.gameObject.SetActive(false);
        NextBtn.gameObject.SetActive(false);
    
        bgColor.alpha = 0.0f;

        // Places the top bar at y = 273 through Camera2D.FitPosition, keeping its own z.
        Vector3 fitPos = Camera2D.Instance.FitPosition(new Vector3(0, 273, topBar.transform.localPosition.z));
        topBar.transform.localPosition = fitPos;

        // Zero vertical scale hides the stamp. PART 1 scales it to full height.
        coreStampImg.transform.localScale = new Vector3(1, 0, 1);
        leftMessage.transform.localPosition = new Vector3(-600, 0, -2);
        rightMessage.transform.localPosition = new Vector3(600, 0, -2);

        stampEffect.transform.parent = _ShowResultArea.transform;
        stampEffect.transform.localPosition = new Vector3(0, 0, -1);
        stampEffect.transform.localScale = new Vector3(1, 1, 1);
    }

    void AniMoveBtnLeft()
    {
        AudioController.Play("buttonIn");
         StartCoroutine(_AniMoveBtnLeft());
    }

    IEnumerator _AniMoveBtnLeft()
    {  
        ShareBtn.gameObject.SetActive(true);
        // Touch stays off on both buttons until the Next slide finishes and
        // OnAniMoveBtnLeftComplete turns it back on.
        ShareBtn.touchableObject.IsTouchEnable = false;

        // MoveFrom slides the button from the right-hand offset back to its layout position.
        iTween.MoveFrom(ShareBtn.gameObject, iTween.Hash("islocal", true, "position", new Vector3(515, -189, -1), "time", btnIdleDelayBase, "EaseType", iTween.EaseType.easeOutExpo));

        yield return new WaitForSeconds(btnIdleDelayBase/2);

        NextBtn.gameObject.SetActive(true);
        NextBtn.touchableObject.IsTouchEnable = false;

        // Only the Next tween's completion re-enables touch. It finishes last, because it starts
        // 0.2 s after Share and runs just as long.
        iTween.MoveFrom(NextBtn.gameObject, iTween.Hash("islocal", true, "position", new Vector3(675, -189, -1), "time", btnIdleDelayBase, "EaseType", iTween.EaseType.easeOutExpo, "oncomplete", "OnAniMoveBtnLeftComplete", "oncompletetarget", gameObject));
    }

    void OnAniMoveBtnLeftComplete()
    {
        ShareBtn.touchableObject.IsTouchEnable = true;
        NextBtn.touchableObject.IsTouchEnable = true;
    }


     /// <summary>
     /// Plays the strike sound, then the particle effect that matches isWin.
     /// </summary>
     void ShowEffect()
     {
        AudioController.Play("winStrike");
         if (isWin)
         {
             winEffect.Play();
         }
         else
         {
             loseEffect.Play();
         }
     }

}
