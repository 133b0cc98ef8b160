using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// this script contain a scrollview node
/// </summary>
public class TaskPanelView : MonoBehaviour {

	public GameObject PrefabTaskItem;
	public UILandscapeListDefalutController taskList;
	[SerializeField] private TouchableObject _maskOfPanelWhenListMoving;
	
	/// <summary>
	/// Items are keyed by "categoryId:id", the same format OnTaskUpdate uses to find them.
	/// </summary>
	private Dictionary<string, TaskItemView> _taskViews = new Dictionary<string, TaskItemView>(); // cache task item for remove
	private static System.Func<bool> _onMaskOfPanelWhenListMovingDown = () => { return true; };
	private static System.Action _onMoveComplete = null;
	
	private void Awake() {
		// Unsubscribed in OnDestroy, so the static event does not hold a destroyed panel.
		TaskController.OnTaskUpdate += OnTaskUpdate;
		taskList.container.delegateOnChildRemoved += OnContainerItemRemoved;
		// When the list starts moving, a touch-up is sent to every item, so no receive button is
		// left pressed.
		taskList.delegateOnMoveStart += (touch) => {
			for (int i =0; i < taskList.container.itemCount;i++ ) {
				taskList.container[i].BroadcastMessage("NotifyTouchUp", touch);
			}
		};
		// The item in the container starts with its anchor at the bottom left. Creating a new
		// child would change its position at once, which is not the desired behaviour.
		taskList.list.m_Layout = false; // The item in the container starts with anchor at the bottom left. If create new child, the position will change immediately, which is not the desired behaviour

		if (TaskController.dailyTask != null) { // must first add daily task for we want to show it at the bottom
			AddTaskItem(TaskController.dailyTask);
		}
		if (TaskController.vipTask != null) {
			AddTaskItem(TaskController.vipTask);
		}
		if (TaskController.mainTask != null) {
			AddTaskItem(TaskController.mainTask);
		}
		if (TaskController.sideTasks != null) {
			foreach (TaskDetail taskDetail in TaskController.sideTasks.Values) {
				AddTaskItem(taskDetail);
			}
		}
		taskList.list.Layout();

		// a mask that covers the whole screen, when task list moving, blocks all touch event.
		// otherwise when user touches a task item and move finger, this item will not move
		_maskOfPanelWhenListMoving.SetDownEvent(_onMaskOfPanelWhenListMovingDown);
		_maskOfPanelWhenListMoving.gameObject.SetActive(false);
	}

	private void OnDestroy() {
		TaskController.OnTaskUpdate -= OnTaskUpdate;
	}

	private void OnContainerItemRemoved(UIContainerItem containerItem) {
		GameObject.Destroy(containerItem.gameObject);
	}
	
	/// <summary>
	/// Finds the card of the old task, registers a card for the new one, then animates the swap.
	/// When there is no card of the old task, ReplaceTaskItem adds the new card to the list.
	/// </summary>
	private void OnTaskUpdate(TaskDetail oldTask, TaskDetail newTask) {
		TaskItemView currentTaskItem = null, newTaskItem = null;
		if (oldTask != null) {
			string key = oldTask.taskCategoryId + ":" + oldTask.id;
			if (_taskViews.ContainsKey(key)) {
				currentTaskItem = _taskViews[key];
				_taskViews.Remove(key);
			}
		}
		if (newTask != null) {
			newTaskItem = CreateTaskItem(newTask);
			_taskViews.Add(newTask.taskCategoryId + ":" + newTask.id, newTaskItem);
		}
		ReplaceTaskItem(newTaskItem, currentTaskItem);
	}

	private TaskItemView CreateTaskItem(TaskDetail taskDetail) {
		TaskDetail csTaskDetail = taskDetail;
		TaskItemView taskItem = (Instantiate(PrefabTaskItem) as GameObject).GetComponent<TaskItemView>();
		taskItem.transform.parent = transform;
		taskItem.transform.localPosition = new Vector3(0, 0, 0);
		taskItem.taskType = (TaskCategory)csTaskDetail.taskCategoryId;
		string title = csTaskDetail.taskOption.localTitle;
		if (string.IsNullOrEmpty(title)) {
			title = csTaskDetail.taskOption.title;
		}
		taskItem.taskName = title;
		// Only the first progress entry is shown.
		taskItem.SetTaskProgress((int)csTaskDetail.taskProgress[0].currentVolume, (int)csTaskDetail.taskProgress[0].totalVolume);
		taskItem.SetTaskReward(csTaskDetail.taskOption.point, 
		                       csTaskDetail.taskOption.money, 
		                       csTaskDetail.taskOption.gem,
		                       csTaskDetail.taskOption.diamond);
		taskItem.isCountDown = csTaskDetail.vipRemainSeconds > 0;
		if (csTaskDetail.vipRemainSeconds > 0) {
			taskItem.countDownView.StartTimeCount(System.TimeSpan.FromSeconds(csTaskDetail.vipRemainSeconds), _onMoveComplete ?? (() => {}));
		}
		taskItem.SetReceiveEvent(() => {
			TaskController.CompleteTask(csTaskDetail);
		});
		if (csTaskDetail.taskOption.vipReward != null) {
			// The server's level is 1-based; totalTask here is 0-based.
			taskItem.SetVIPTaskInfo(csTaskDetail.taskOption.vipReward.vipLevel, csTaskDetail.taskOption.vipReward.needLv, (int)csTaskDetail.taskOption.vipReward.level - 1, csTaskDetail.complete);
			// The VIP level shown is the next level, capped at the maximum.
			int showVipLevel = csTaskDetail.taskOption.vipReward.vipLevel + 1 > GameConstant.maxVipLevel ? GameConstant.maxVipLevel : csTaskDetail.taskOption.vipReward.vipLevel + 1;
			taskItem.vipLevelTask = showVipLevel;
			taskItem.SetVIPCardBar((UserProfile.vipLevel >= GameConstant.maxVipLevel) ? true : false, 3);
		}

		return taskItem;
	}

	public void AddTaskItem(TaskDetail taskDetail) {
		TaskItemView taskItem = CreateTaskItem(taskDetail);
		_taskViews.Add(taskDetail.taskCategoryId + ":" + taskDetail.id, taskItem);
		LayoutItemForAdd(taskItem);
	}
		
	public void ReplaceTaskItem(TaskItemView newView, TaskItemView oldView) {
		if (oldView == null) {
			if (newView != null) {
				LayoutItemForAdd(newView);
				taskList.list.Layout();
			}
			return;
		}
		Vector3 newLocalPos = oldView.transform.localPosition;
		newLocalPos.y = -480;
		_maskOfPanelWhenListMoving.gameObject.SetActive(true);
		// The old card drops to y = -480 over one second while the mask blocks touches. Both cards
		// are passed on, so the swap can finish when the move ends.
		iTween.MoveTo(oldView.gameObject, iTween.Hash("position", newLocalPos, "islocal", true, "time", 1f, "oncomplete", "OnOldItemMoveOutComplete", "oncompletetarget", gameObject, "oncompleteparams", new List<TaskItemView> { oldView, newView }));
		if (newView != null) {
			// The new card is parented to the old one 480 above it, so it comes down into place
			// along with it.
			newView.transform.parent = oldView.transform;
			newView.transform.localPosition = new Vector3(0, 480, 0);
		}
	}
	
	/// <summary>
	/// Removes the old card and puts the new one at the same list index. With no replacement, the
	/// cards to its right slide left by one card width.
	/// </summary>
	private void OnOldItemMoveOutComplete(List<TaskItemView> taskViews) {
		TaskItemView taskToRemove = taskViews[0];
		int taskIndexOnScreen = taskList.container.IndexOf(taskToRemove);
		float taskWidth = taskToRemove.vectorSize.x;
		taskList.container.RemoveItem(taskToRemove);
		TaskItemView taskToAdd = taskViews[1];
		if (taskToAdd != null) {
			LayoutItemForAdd(taskToAdd, taskIndexOnScreen);
			taskList.list.Layout();
			_maskOfPanelWhenListMoving.gameObject.SetActive(false);
		} else {
			for (int i = taskIndexOnScreen; i < taskList.container.itemCount; i++) {
				UIContainerItem containerItem = taskList.container[i];
				Vector3 newLocalPos = containerItem.transform.localPosition;
				iTween.MoveTo(containerItem.gameObject, iTween.Hash("position", newLocalPos + new Vector3(-taskWidth, 0, 0), "islocal", true, "time", 1f, "oncomplete", "OnMoveItemDone", "oncompletetarget", gameObject));
			}
			// When nothing was left to slide, no tween will clear the mask, so it is cleared here.
			if (taskIndexOnScreen >= taskList.container.itemCount) {
				_maskOfPanelWhenListMoving.gameObject.SetActive(false);
			}
		}
	}

	private void OnMoveItemDone() {
		_maskOfPanelWhenListMoving.gameObject.SetActive(false);
	}

	private void LayoutItemForAdd(TaskItemView taskItem, int index) {
		taskItem.transform.parent = taskList.transform;
		// A z of 9 keeps the card behind the others until the list's layout places it.
		taskItem.transform.localPosition = new Vector3(0, 0, 9); // wait list move finish to set in the center of the list.
		taskList.container.AddItem(taskItem, index);
	}

	private void LayoutItemForAdd(TaskItemView taskItem) {
		taskItem.transform.parent = taskList.transform;
		taskItem.transform.localPosition = new Vector3(0, 0, 9); // wait list move finish to set in the center of the list.
		taskList.container.AddItem(taskItem);
	}

	public void Clear() {
		_taskViews.Clear();
		taskList.container.RemoveAll();
	}

	/// <summary>
	/// Show the task panel with some animation.
	/// </summary>
	public void Show() {
		gameObject.SetActive(true);
		// The panel starts above the screen at y = 854 and slides to y = -30 over half a second.
		transform.localPosition = new Vector3(0,854,-10);
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(0,-30,-10), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "OnShowEnd"));
		BlackFade.FadeTo(0.5f, 0.8f);
	}
	
	private void OnShowEnd() {
		// Touch clip bounds are refreshed only after the panel is in its final place.
		taskList.container.UpdateChildrensTouchClipBounds();
	}
	
	/// <summary>
	/// Hide the task panel with some animation.
	/// </summary>
	public void Hide() {
		BlackFade.FadeTo(0.5f, 0f);
		// The slide-in is stopped, so OnShowEnd does not fire after the panel is hidden.
		iTween.Stop(gameObject);
		gameObject.SetActive(false);
	}
}
