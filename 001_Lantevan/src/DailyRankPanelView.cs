/*
 * Builds and drives the daily ranking page: a scrolling list of ranked players, the player's own
 * rank and reward, the top-three award values, a countdown and today's race limits. Awake fills
 * everything once from the static state on DailyRankController and subscribes to its rank-end
 * event. When that event fires, OnRankEnd asks the controller to refresh, then rebuilds the list
 * and switches the buttons to collecting awards. Rows are created from prefabs, reparented into
 * the list container and destroyed by the container's removal callback. The CurrentStatus setter
 * decides which of the join, achieve and exit buttons is visible.
 */
using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public class DailyRankPanelView : MonoBehaviour
{
	/// <summary>
	/// Selects the single action button shown through CurrentStatus.
	/// </summary>
	public enum Status
	{
		Join,
		Achieve,
		Exit
	}

	public GameObject PrefabDailyRankItem;

	public GameObject PrefabDailyRankDivideItem;

	public UIPortraitListDefaultController dailyRankList;

	public TimeCounterView timeCounter;

	[SerializeField]
	private RacingInfoAwardView racingInfoAwardView;

	[SerializeField]
	private RacingInfoAwardView racingGloryAwardView;

	[SerializeField]
	private Sprite joinButton;

	[SerializeField]
	private Sprite achieveButton;

	[SerializeField]
	private Sprite exitButtton;

	[SerializeField]
	private Sprite adjustButton;

	[SerializeField]
	private Sprite divideFrame;

	[SerializeField]
	private NativeTextSprite rankValue;

	[SerializeField]
	private AwardView rewardInfo;

	[SerializeField]
	private NativeTextSprite missedRewardInfo;

	[SerializeField]
	private GameObject limitFrame;

	[SerializeField]
	private NativeTextSprite limitText;

	[SerializeField]
	private Sprite divideLine;

	[SerializeField]
	private Sprite limitLeft;

	[SerializeField]
	private Sprite limitRight;

	[SerializeField]
	private Sprite textLimitCarFrame;

	[SerializeField]
	private Sprite textLimitGlory;

	[SerializeField]
	private Sprite textLimitMile;

	/// <summary>
	/// Row most recently pressed; set by each row's down event so a scroll can release it.
	/// </summary>
	private DailyRankItemView invokeDailyRankItem;

	private List<DailyRankItemView> dailyRankItems = new List<DailyRankItemView>();

	/// <summary>
	/// Working list of the limit labels that are switched on, rebuilt by SetLimit to space them
	/// evenly.
	/// </summary>
	private List<Sprite> limitSprites = new List<Sprite>();

	private void Awake()
	{
		// Unsubscribed in OnDestroy; a new Action built from the same method compares equal, so
		// the removal matches this handler.
		DailyRankController.delegateOnRankEnd += new Action(OnRankEnd);
		// Rows removed from the container are destroyed here, so RemoveDailyRankItems also frees
		// their game objects.
		dailyRankList.mContainer.delegateOnChildRemoved += OnContainerItemRemoved;
		// When the list starts to move, the pressed row gets an up notification so it does not
		// stay pressed during the drag.
		dailyRankList.delegateOnMoveStart += delegate(TouchWrapper tw)
		{
			if (invokeDailyRankItem != null)
			{
				invokeDailyRankItem.touchableObject.NotifyUp(tw);
			}
		};
		// Hidden before the rows are built; AddDailyRankItem shows it again only if one row
		// belongs to the current user.
		divideFrame.gameObject.SetActive(false);
		GenerateRankItems();
		SetJoinEvent(delegate
		{
			DailyRankController.ToPage(DailyRankController.PageType.Props);
		});
		SetCustomizeEvent(delegate
		{
			DailyRankController.ToRefit();
		});
		// The countdown runs for the time left until the ranking closes.
		timeCounter.StartTimeCount(DailyRankController.m_compareEndTime - DateTime.Now);
		racingInfoAwardView.AType = WorldMapController.EconomyAwardType;
		racingGloryAwardView.AType = AwardType.Glory;
		SetAwardInfo(DailyRankController.GetTopThreeAwards(), DailyRankController.GetTopThreeGloryAwards());
		SetRankInfo(DailyRankController.m_playerRank);
		// Glory is multiplied by the economy factor and truncated to int before formatting, so
		// 12.7 becomes 12.
		missedRewardInfo.text = string.Format(StringConfig.GetString("RewardRankMode"), (int)(DailyRankController.m_playerLearningGlory * EconomyData.DailyRankHitRatefactor));
		base.transform.localPosition = new Vector3(-26f, -33f, -10f);
		// A ranking that has already closed opens straight in the award state; otherwise the join
		// button is shown.
		if (DailyRankController.m_isCompareEnd)
		{
			CurrentStatus = Status.Achieve;
			SetAchieveEvent(delegate
			{
				DailyRankController.CollectAwards();
			});
			UpdateAwardView();
		}
		else
		{
			CurrentStatus = Status.Join;
		}
		LimitTimeText = DailyRankController.TodayLimit.ShortTimeRankingInfo;
		// Each flag is derived from today's limit: the car frame label shows when no vehicle is
		// given, glory when the length is half a mile, and mile when the non-oil flag is false.
		SetLimit(!DailyRankController.TodayLimit.Vehicle, DailyRankController.TodayLimit.Length == Lantevan.Jallabex.Protocol.Race.RacingLen.HalfMile, !DailyRankController.TodayLimit.NonOil);
	}

	private void OnDestroy()
	{
		DailyRankController.delegateOnRankEnd -= new Action(OnRankEnd);
	}

	/// <summary>
	/// Sets the reward display from the end award. With no award, or an award whose total is zero
	/// or less, the exit button replaces the achieve button.
	/// </summary>
	private void UpdateAwardView()
	{
		if (DailyRankController.m_endAward == null)
		{
			CurrentStatus = Status.Exit;
			SetExitEvent(delegate
			{
				DailyRankController.CollectAwards();
			});
			return;
		}
		rewardInfo.Type = WorldMapController.EconomyAwardType;
		// Only the amount matching the economy's award type is shown; any other type leaves the
		// value untouched.
		switch (WorldMapController.EconomyAwardType)
		{
		case AwardType.Dollor:
			rewardInfo.Value = DailyRankController.m_endAward.Cash;
			break;
		case AwardType.Gold:
			rewardInfo.Value = DailyRankController.m_endAward.Gold;
			break;
		case AwardType.Glory:
			rewardInfo.Value = (int)DailyRankController.m_endAward.Glory;
			break;
		}
		// Each part is widened to long before adding, so a large cash plus gold total cannot
		// overflow int.
		if ((long)DailyRankController.m_endAward.Cash + (long)DailyRankController.m_endAward.Gold + DailyRankController.m_endAward.Glory <= 0)
		{
			CurrentStatus = Status.Exit;
			SetExitEvent(delegate
			{
				DailyRankController.CollectAwards();
			});
		}
	}

	private void OnRankEnd()
	{
		// The networking indicator stays up until the refresh callback rebuilds the page and hides
		// it.
		DialogManager.ShowNetworking();
		DailyRankController.RefreshRankInfo(delegate
		{
			// Old rows are removed first so the refreshed ranking does not append to the previous
			// one.
			RemoveDailyRankItems();
			GenerateRankItems();
			CurrentStatus = Status.Achieve;
			SetRankInfo(DailyRankController.m_playerRank);
			SetAchieveEvent(delegate
			{
				DailyRankController.CollectAwards();
			});
			UpdateAwardView();
			DialogManager.HideNetworking();
		});
	}

	/// <summary>
	/// Adds the top ranks with indices from 0 upward. If there is a nearby range, a divider row
	/// follows and the nearby ranks continue from m_nearbyPlayerRank - 1, so a nearby rank of 50
	/// gives a first index of 49.
	/// </summary>
	private void GenerateRankItems()
	{
		IEnumerator<Lantevan.Jallabex.Protocol.RaceRank.RankBean> topRankIterator = DailyRankController.GetTopRankIterator();
		int num = 0;
		while (topRankIterator.MoveNext())
		{
			AddDailyRankItem(num++, topRankIterator.Current);
		}
		IEnumerator<Lantevan.Jallabex.Protocol.RaceRank.RankBean> nearbyRankIterator = DailyRankController.GetNearbyRankIterator();
		if (nearbyRankIterator == null)
		{
			return;
		}
		AddNullItem();
		num = DailyRankController.m_nearbyPlayerRank - 1;
		while (nearbyRankIterator.MoveNext())
		{
			AddDailyRankItem(num++, nearbyRankIterator.Current);
		}
	}

	private void OnContainerItemRemoved(UIContainerItem obj)
	{
		UnityEngine.Object.Destroy(obj.gameObject);
	}

	/// <summary>
	/// Builds one row from a rank entry: avatar, VIP frame, car brand, star and class, career
	/// glory, time and level, plus its rank change from GetRankFloat. The row is parented to this
	/// panel first, then moved into the list by LayoutItemForAdd.
	/// </summary>
	private void AddDailyRankItem(int index, Lantevan.Jallabex.Protocol.RaceRank.RankBean bean)
	{
		Lantevan.Jallabex.Protocol.RaceRank.RankBean bean2 = bean;
		DailyRankItemView dailyRankItemView = ((GameObject)UnityEngine.Object.Instantiate(PrefabDailyRankItem)).GetComponent<DailyRankItemView>();
		dailyRankItemView.transform.parent = base.transform;
		dailyRankItemView.transform.localPosition = new Vector3(0f, 0f, 0f);
		dailyRankItemView.m_apartNum = index;
		dailyRankItemView.m_upMinusDown = DailyRankController.GetRankFloat(index);
		dailyRankItemView.m_avatarGet.SetAvatarID((int)bean2.AvatarID, bean2.UserID, bean2.Name);
		dailyRankItemView.m_avatarGet.frame = bean2.VipLevel;
		dailyRankItemView.brandLogo.brandName = bean2.CarId;
		CarDataObject carDataObject = GameConfig.FindCarByID(bean2.CarID);
		dailyRankItemView.m_gameGloryView.gloryID = bean2.CarCareerLevel;
		dailyRankItemView.carStar = carDataObject.speedLevel;
		dailyRankItemView.carClass = carDataObject.collectionType;
		dailyRankItemView.carClass = carDataObject.collectionType;
		// WholeTime is in milliseconds; 12345 becomes 12.345 seconds.
		dailyRankItemView.m_useGlorySeconds = (float)bean2.WholeTime / 1000f;
		dailyRankItemView.playerLevel = bean2.Level;
		dailyRankItems.Add(dailyRankItemView);
		// The current user's row carries the divide frame, uses the player's own rank change and
		// opens the user's own profile; other rows open that user's profile dialog.
		if (bean2.UserID == UserProfile.userID)
		{
			divideFrame.gameObject.SetActive(true);
			// The frame becomes a child of this row, so it moves with the row while scrolling.
			divideFrame.transform.parent = dailyRankItemView.transform;
			divideFrame.transform.localPosition = new Vector3(39f, 0f, 0f);
			dailyRankItemView.m_upMinusDown = DailyRankController.m_playerRankFloat;
			dailyRankItemView.GetComponent<TouchableObject>().SetDownEvent(delegate()
			{
				invokeDailyRankItem = dailyRankItemView;
			});
			dailyRankItemView.GetComponent<TouchableObject>().SetClickEvent(delegate()
			{
				ProfileViewController.LoadMyProfileView(false);
			});
		}
		else
		{
			dailyRankItemView.GetComponent<TouchableObject>().SetDownEvent(delegate()
			{
				invokeDailyRankItem = dailyRankItemView;
			});
			dailyRankItemView.GetComponent<TouchableObject>().SetClickEvent(delegate()
			{
				ProfileViewController.LoadPlayerProfileDialog(bean2.UserID, true);
			});
		}
		LayoutItemForAdd(dailyRankItemView);
	}

	/// <summary>
	/// Inserts the divider row between the top ranks and the nearby ranks, set up with the same
	/// depth and shader as a normal row.
	/// </summary>
	private void AddNullItem()
	{
		DailyRankDivideItemView dailyRankDivideItemView = ((GameObject)UnityEngine.Object.Instantiate(PrefabDailyRankDivideItem)).GetComponent<DailyRankDivideItemView>();
		dailyRankDivideItemView.transform.parent = dailyRankList.transform;
		dailyRankDivideItemView.transform.localPosition = new Vector3(0f, 0f, 9f);
		dailyRankDivideItemView.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		dailyRankList.mContainer.AddItem(dailyRankDivideItemView);
	}

	/// <summary>
	/// The numeric rank is shown only while an award can be collected; otherwise dashes stand in.
	/// </summary>
	public void SetRankInfo(int rankIndex)
	{
		if (DailyRankController.m_canCollectAward)
		{
			rankValue.text = StringConfig.GetString("Ranking") + rankIndex;
		}
		else
		{
			rankValue.text = StringConfig.GetString("Ranking") + "----";
		}
	}

	/// <summary>
	/// Iterates over the length of values, so gloryValues must hold at least as many entries.
	/// </summary>
	public void SetAwardInfo(int[] values, int[] gloryValues)
	{
		for (int i = 0; i < values.Length; i++)
		{
			racingInfoAwardView.SetAwardValue(i, values[i]);
			racingGloryAwardView.SetAwardValue(i, gloryValues[i]);
		}
	}

	/// <summary>
	/// The local list is cleared and the container removes its items, which in turn destroys their
	/// objects through OnContainerItemRemoved.
	/// </summary>
	public void RemoveDailyRankItems()
	{
		dailyRankItems.Clear();
		dailyRankList.mContainer.RemoveAll();
	}

	/// <summary>
	/// Rows sit at depth 9 in the list and switch to the z-tested shader; receivers are optional,
	/// so children without ChangeShaderTo are skipped.
	/// </summary>
	private void LayoutItemForAdd(DailyRankItemView item)
	{
		item.transform.parent = dailyRankList.transform;
		item.transform.localPosition = new Vector3(0f, 0f, 9f);
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
		dailyRankList.mContainer.AddItem(item);
	}

	public void SetJoinEvent(Action itorFxn)
	{
		joinButton.touchableObject.SetClickEvent(itorFxn);
	}

	public void SetAchieveEvent(Action itorFxn)
	{
		achieveButton.touchableObject.SetClickEvent(itorFxn);
	}

	public void SetExitEvent(Action itorFxn)
	{
		exitButtton.touchableObject.SetClickEvent(itorFxn);
	}

	public void SetCustomizeEvent(Action itorFxn)
	{
		adjustButton.touchableObject.SetClickEvent(itorFxn);
	}

	/// <summary>
	/// Re-applies the fixed panel position and restarts the countdown with the time left at the
	/// moment of showing.
	/// </summary>
	public void Show()
	{
		base.gameObject.SetActive(true);
		base.transform.localPosition = new Vector3(-26f, -33f, -10f);
		timeCounter.StartTimeCount(DailyRankController.m_compareEndTime - DateTime.Now);
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}

	public Status CurrentStatus
	{
		// Exactly one of the three action buttons stays active; the customize button is enabled
		// again on every status change.
		set
		{
			joinButton.gameObject.SetActive(value == Status.Join);
			achieveButton.gameObject.SetActive(value == Status.Achieve);
			exitButtton.gameObject.SetActive(value == Status.Exit);
			SetButtonEnabled(true);
		}
	}

	private void SetButtonEnabled(bool enabled)
	{
		adjustButton.GetComponent<CommonButtonWithDisable>().Enable = enabled;
	}

	/// <summary>
	/// Shows the enabled limit labels and centres them 29 units apart: three labels sit at -29, 0
	/// and 29, two at -14.5 and 14.5, one at 0, and with none the loop does nothing.
	/// </summary>
	private void SetLimit(bool limitCarFrame, bool limitGlory, bool limitMile)
	{
		MultiLimit = limitCarFrame || limitGlory || limitMile;
		textLimitCarFrame.gameObject.SetActive(limitCarFrame);
		textLimitGlory.gameObject.SetActive(limitGlory);
		textLimitMile.gameObject.SetActive(limitMile);
		limitSprites.Clear();
		if (limitCarFrame)
		{
			limitSprites.Add(textLimitCarFrame);
		}
		if (limitGlory)
		{
			limitSprites.Add(textLimitGlory);
		}
		if (limitMile)
		{
			limitSprites.Add(textLimitMile);
		}
		float num = -14.5f * (float)(limitSprites.Count - 1);
		for (int i = 0; i < limitSprites.Count; i++)
		{
			limitSprites[i].transform.localPosition = new Vector3(num + 29 * i, 0f, -1f);
		}
	}

	/// <summary>
	/// With at least one limit the frame is raised 10 units to make room for the labels; otherwise
	/// it sits at 0.
	/// </summary>
	private bool MultiLimit
	{
		set
		{
			if (value)
			{
				limitFrame.transform.localPosition = new Vector3(0f, 10f, -1f);
			}
			else
			{
				limitFrame.transform.localPosition = new Vector3(0f, 0f, -1f);
			}
		}
	}

	/// <summary>
	/// Sizes the decoration around the limit text. The divide line is scaled to 1.5 times the
	/// scaled text width; the left and right pieces sit at plus or minus ((text width + left piece
	/// width) / 2 + 7), so 100 and 20 give 67.
	/// </summary>
	private string LimitTimeText
	{
		set
		{
			limitText.text = value;
			float num = limitText.MeasureWidth(value) * limitText.transform.localScale.x;
			float num2 = divideLine.rectangle.size.x;
			float num3 = limitLeft.rectangle.size.x;
			divideLine.transform.localScale = new Vector3(num / num2 * 1.5f, 1f, 1f);
			limitLeft.transform.localPosition = new Vector3(0f - (num + num3) / 2f - 7f, -2f, -1f);
			limitRight.transform.localPosition = new Vector3((num + num3) / 2f + 7f, -2f, -1f);
		}
	}
}
