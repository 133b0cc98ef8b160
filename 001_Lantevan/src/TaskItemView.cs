/*
 * Drives one task card in the scrolling list: the category background, title, progress bar, up to
 * four rewards, a countdown, and for VIP tasks a row of stars and a VIP badge. The panel fills a
 * card through these setters after instantiating the prefab. Awake must run first, because it
 * builds the countdown child and the VipView that SetVIPCardBar reads. The receive button stays
 * grey and untouchable until the progress reaches its total.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class TaskItemView : UIContainerItem {
	
	[SerializeField] private Sprite _itemBackground;
	[SerializeField] private NativeTextSprite _labelTaskName;
	[SerializeField] private NativeTextSprite _labelTaskProgress;
	[SerializeField] private Sprite _progressbar;
	[SerializeField] private NativeTextSprite[] _labelTaskMoney;
	[SerializeField] private GameObject[] _taskReward;
	[SerializeField] private CommonButton _buttonReceive;
	[SerializeField] private TextureRegion _dailyRegion;
	[SerializeField] private TextureRegion _mainRegion;
	[SerializeField] private TextureRegion _randomRegion;
	[SerializeField] private TextureRegion _sideRegion;
	[SerializeField] private TextureRegion _vipRegion;
	public GameObject prefabContainShortTimeCountView;
	/// <summary>
	/// Reward slots in the order they are filled: left column top and bottom, then right column top
	/// and bottom.
	/// </summary>
	private Vector3[] _positionRewardIndex = { new Vector3(-74, -57, -1), new Vector3(-74, -86, -1), new Vector3(20, -57, -1), new Vector3(20, -86, -1) };
	private ShortTimeCountView _shortTimeCountView;
	private Sprite _background;
	[SerializeField] private TextureRegion _backgroundRegion;
	[SerializeField] private TextureRegion _backgroundRegionForVIPTask;
	[SerializeField] private GameObject _starsContainer;
	[SerializeField] private NativeTextSprite _labelTaskStage;
	[SerializeField] private Sprite _starPointer;
	List<TaskStarView> starViews = new List<TaskStarView>();

	[SerializeField] private GameObject _prefabVipView;
	private VipView _vipView;
	[SerializeField] private GameObject _vipViewContainer;

	public GameObject prefabTaskStar;
	[SerializeField] private Sprite _spriteVipSidePanelBar;
	[SerializeField] private NativeTextSprite _labelVipRemainDays;
	private void Awake() {
		_shortTimeCountView = (Instantiate(prefabContainShortTimeCountView) as GameObject).GetComponent<ShortTimeCountView>();
		_shortTimeCountView.transform.parent = transform;
		_shortTimeCountView.transform.localScale = new Vector3(0.75f,0.75f,1f);
		_shortTimeCountView.transform.localPosition = new Vector3(0,180,-1);

		_background = GetComponent<Sprite>();
		// Setting vipLevelTask creates the VipView and hides it for 0. SetVIPCardBar on the next
		// line needs that view.
		vipLevelTask = 0;
		SetVIPCardBar(false, 0);
	}
	
	/// <summary>
	/// The panel broadcasts this to every card when the list starts moving, which releases any
	/// press held on the receive button.
	/// </summary>
	public void NotifyTouchUp(TouchWrapper touch) {
		_buttonReceive.touchableObject.NotifyUp(touch);
	}

	public bool isCountDown {
		set { _shortTimeCountView.gameObject.SetActive(value); }
	}
	
	public bool isAvailable {
		set {
			if (value == true) {
				_buttonReceive.sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
				_buttonReceive.touchableObject.IsTouchEnable = true;
			} else {
				_buttonReceive.sprite.ChangeShaderTo("DragRacing/GreyScale");
				_buttonReceive.touchableObject.IsTouchEnable = false;
			}
		}
	}
	
	public TaskCategory taskType {
		set {
			switch (value) {
			case TaskCategory.Daily:
				_itemBackground.SetImageRegion(_dailyRegion);
				isVipTask = false;
				break;
			case TaskCategory.Main:
				_itemBackground.SetImageRegion(_mainRegion);
				isVipTask = false;
				break;
			case TaskCategory.Random:
				_itemBackground.SetImageRegion(_randomRegion);
				isVipTask = false;
				break;
			case TaskCategory.Side:
				_itemBackground.SetImageRegion(_sideRegion);
				isVipTask = false;
				break;
			case TaskCategory.Vip:
				_itemBackground.SetImageRegion(_vipRegion);
				isVipTask = true;
				break;
			// An unknown category clears the background and leaves the VIP layout as it was.
			default:
				_itemBackground.SetImageRegionToNull();
				break;
			}
		}
	}

	bool isVipTask {
		set {
			if (value == true) {
				_background.SetImageRegion(_backgroundRegionForVIPTask);
				_labelTaskName.transform.localPosition = new Vector3(-82f, 55f, -1);
				_starsContainer.SetActive(true);
				_buttonReceive.NTS_Label.text = StringConfig.GetString("TaskNextStage");
			} else {
				_background.SetImageRegion(_backgroundRegion);
				_labelTaskName.transform.localPosition = new Vector3(-82f, 75f, -1);
				_starsContainer.SetActive(false);
				_buttonReceive.NTS_Label.text = StringConfig.GetString("TaskReceive");
			}
		}
	}

	public void SetVIPTaskInfo(int vipTaskLevel, int progress, int totalTask, bool isVipFinal) {
		_labelTaskStage.text = "VIP" + vipTaskLevel;
		_labelTaskStage.gameObject.SetActive(false);
		foreach (TaskStarView starView in starViews) {
			GameObject.Destroy(starView.gameObject);
		}
		starViews.Clear();
		// Stars are placed 30 units apart from x = -83.5. Star i is lit when i < totalTask, or
		// when i equals totalTask and isVipFinal is true.
		for (int i= 0; i < progress; i++) {
			TaskStarView taskStar = (Instantiate(prefabTaskStar) as GameObject).GetComponent<TaskStarView>();
			taskStar.transform.parent = _starsContainer.transform;
			taskStar.transform.localPosition = new Vector3(-83.5f + (float)30 * i, 103, -2);
			taskStar.isLightAllStar = (totalTask > i || (totalTask == i && isVipFinal) ? true : false);
			starViews.Add(taskStar);
		}

		if (progress < totalTask) {
			Debug.LogError("progress is bigger than totalTask");
		} else if (progress == totalTask) {
			_starPointer.transform.localPosition = new Vector3(starViews[totalTask - 1].transform.localPosition.x, starViews[totalTask - 1].transform.localPosition.y, -1f);
			_buttonReceive.NTS_Label.text = StringConfig.GetString("TaskReceive");
		} else {
			// The pointer goes to the star at index totalTask. For example, with progress 4 and
			// totalTask 2, stars 0 and 1 are lit and the pointer sits on star 2. Because 2 < 3,
			// the button reads next stage; with progress 3 it would read receive.
			_starPointer.transform.localPosition = new Vector3(starViews[totalTask].transform.localPosition.x, starViews[totalTask].transform.localPosition.y, -1f);
			if (totalTask < progress - 1) {
				_buttonReceive.NTS_Label.text = StringConfig.GetString("TaskNextStage");
			} else {
				_buttonReceive.NTS_Label.text = StringConfig.GetString("TaskReceive");
			}
		}
	}

	public string taskName {
		set { _labelTaskName.SetTextWithLimitWidth(value, 250f); }
	}
	
	public void SetTaskProgress(int rewardValue, int taskProgress) {
		_labelTaskProgress.text = rewardValue.ToString() + "/" + taskProgress;
		// The bar's uv width is the ratio of the two values, so 3 of 10 shows 0.3 of the bar.
		this._progressbar.meshWrapper.uv = new Rect(0f, 0f, (float)rewardValue * 1f / taskProgress, 1f);
		isAvailable = (rewardValue >= taskProgress);
	}
	
	public void SetReceiveEvent(System.Action onReceiveTouchDown) {
		_buttonReceive.touchableObject.SetClickEvent(onReceiveTouchDown);
	}

	public ShortTimeCountView countDownView {
		get { return _shortTimeCountView; }
	}
	
	/// <summary>
	/// The four values map by index to _taskReward and _labelTaskMoney, so both arrays need at
	/// least four entries.
	/// </summary>
	public void SetTaskReward(int rewardMoney1, int rewardMoney2, int diamond1, int diamond2) {
		int[] num = new int[]{rewardMoney1,rewardMoney2,diamond1,diamond2};
		List<GameObject> rewardToShow = new List<GameObject>();
		for(int i =0 ; i < 4 ; i++) {
			if (num[i] <= 0) {
				_taskReward[i].SetActive(false);
			} else {
				_taskReward[i].SetActive(true);
				_labelTaskMoney[i].text = num[i].ToString();
				rewardToShow.Add(_taskReward[i]);
			}
		}
		// Shown rewards are packed into the first slots. For example, (0, 50, 0, 3) hides the
		// first and third objects, puts the second at (-74, -57) and the fourth at (-74, -86).
		for (int i = 0; i < rewardToShow.Count; i++) {
			rewardToShow[i].transform.localPosition = _positionRewardIndex[i];
		}
	}

	public int vipLevelTask {
		set {
			// Created on first set under its container at y = -70. A value of 0 hides the badge,
			// and any other value shows it and passes the level on.
			if (_vipView == null) {
				_vipView = (Instantiate(_prefabVipView) as GameObject).GetComponent<VipView>();
				_vipView.transform.parent = _vipViewContainer.transform;
				_vipView.transform.localScale = new Vector3(1f, 1f, 1f);
				_vipView.transform.localPosition = new Vector3(0, -70, -1);
			}
			if (value == 0) {
				_vipView.gameObject.SetActive(false);
			} else {
				_vipView.gameObject.SetActive(true);
				_vipView.vipLevelTask = value;
			}
		}
	}

	public void SetVIPCardBar (bool isMaxLevel, int number) {
		// At max level the side bar replaces the VipView. Otherwise the bar is hidden and the
		// VipView keeps its current visibility.
		if (isMaxLevel) {
			_spriteVipSidePanelBar.gameObject.SetActive(true);
			_vipView.gameObject.SetActive(false);
		} else {
			_spriteVipSidePanelBar.gameObject.SetActive(false);
			_vipView.gameObject.SetActive(_vipView.gameObject.activeSelf);
		}
		// Plural text only for numbers above 1, so 0 and 1 both use the singular string.
		if (number > 1) {
			_labelVipRemainDays.text = "+ " + number + " " + StringConfig.GetString("ShopVIPDays");
		} else {
			_labelVipRemainDays.text = "+ " + number + " " + StringConfig.GetString("ShopVIPDay");
		}
	}

	/// <summary>
	/// Fixed card size for the list container. The panel also uses its width to shift the remaining
	/// cards left after one is removed.
	/// </summary>
	public override Vector2 vectorSize {
		get { return new Vector2(260,373); }
	}
	

	public void MoveOut () {
	}

	public void MoveIn () {
	}
}
