/*
 * Keeps the player's current tasks in static fields shared by the task panel and the reward
 * dialogs. The tasks are split by category into one main, one daily and one VIP task, plus a
 * dictionary of random side tasks keyed by task id. Load queries the server and then opens the
 * task panel from an asset bundle, and Unload destroys the panel. CompleteTask collects an award,
 * adds it to the profile, swaps in the task the server returns and raises OnTaskUpdate so the
 * panel can replace the card.
 */
using UnityEngine;
using Lantevan.Jallabex;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class TaskController  {
	/// <summary>
	/// Raised with the old task and its replacement, after the replacement is stored in its slot.
	/// </summary>
	public static System.Action<TaskDetail, TaskDetail> OnTaskUpdate;
	private static TaskDetail _mainTask = null;
	private static Dictionary<int, TaskDetail> _sideTasks = null;
	private static TaskDetail _dailyTask = null;
	private static TaskDetail _vipRewardTask = null;
	/// <summary>
	/// Set by MarkTaskComplete and cleared once Load has opened the panel.
	/// </summary>
	private static bool _showStarAfterRaceWin = false;
	private static GameObject _panelObject = null;
	private static System.Action _onShowEnd = null;
	private static System.Action _onHideEnd = null;
	private static System.Action _onGetTaskComplete = null;
	private static System.Action<AssetBundle> onLoadTaskAssetbundle = null;
	
	/// <summary>
	/// All four slots are reset first, so a category missing from the reply leaves its slot null.
	/// For Main, Daily and Vip only the first entry the dictionary enumerates is kept. The Random
	/// dictionary is kept as the same object, so ReplaceTask later edits it in place.
	/// </summary>
	public static void FetchTasks(Dictionary<int, Dictionary<int, TaskDetail>> taskDetails) {
		_mainTask = null;
		_dailyTask = null;
		_sideTasks = null;
		_vipRewardTask = null;
		if (taskDetails.ContainsKey((int)TaskCategory.Main)) {
			Dictionary<int, TaskDetail> mainTaskDetails = taskDetails[(int)TaskCategory.Main];
			foreach (int key in mainTaskDetails.Keys) {
				_mainTask = mainTaskDetails[key];
				break;
			}
		}
		if (taskDetails.ContainsKey((int)TaskCategory.Random)) {
			_sideTasks = taskDetails[(int)TaskCategory.Random];
		}
		if (taskDetails.ContainsKey((int)TaskCategory.Daily)) {
			Dictionary<int, TaskDetail> dailyTaskDetails = taskDetails[(int)TaskCategory.Daily];
			foreach (int key in dailyTaskDetails.Keys) {
				_dailyTask = dailyTaskDetails[key];
				break;
			}
		}
		if (taskDetails.ContainsKey((int)TaskCategory.Vip)) {
			Dictionary<int, TaskDetail> vipTaskDetails = taskDetails[(int)TaskCategory.Vip];
			foreach (int key in vipTaskDetails.Keys) {
				_vipRewardTask = vipTaskDetails[key];
				UserProfile.UpdateVIPRemain(System.TimeSpan.FromSeconds(_vipRewardTask.vipRemainSeconds));
				break;
			}
		}
	}
	
	public static TaskDetail mainTask {
		get { return _mainTask; }
	}
	
	public static Dictionary<int, TaskDetail> sideTasks {
		get { return _sideTasks; }
	}
	
	public static TaskDetail dailyTask {
		get { return _dailyTask; }
	}
	
	public static TaskDetail vipTask {
		get { return _vipRewardTask; }
	}
	
	private static void ReplaceTask(TaskDetail task, TaskDetail oldTask) {
		// The category comes from the old task, so the replacement fills the slot the old one
		// held. Any other category changes nothing and raises no event.
		TaskCategory taskCategory = (TaskCategory)oldTask.taskCategoryId;
		if (taskCategory == TaskCategory.Main) {
			_mainTask = task;
			if (OnTaskUpdate != null) {
				OnTaskUpdate(oldTask, task);
			}
		} else if (taskCategory == TaskCategory.Random) {
			// Remove then Add re-keys the side task by its new id. Add throws if that id is
			// already present.
			_sideTasks.Remove(oldTask.id);
			_sideTasks.Add(task.id, task);
			if (OnTaskUpdate != null) {
				OnTaskUpdate(oldTask, task);
			}
		} else if (taskCategory == TaskCategory.Daily) {
			_dailyTask = task;
			if (OnTaskUpdate != null) {
				OnTaskUpdate(oldTask, task);
			}
		} else if (taskCategory == TaskCategory.Vip) {
			_vipRewardTask = task;
			if (OnTaskUpdate != null) {
				OnTaskUpdate(oldTask, task);
			}
		}
	}
	
	public static void QueryAllTasks(System.Action onFinish) {
		System.Action onFinishConfirm = onFinish;
		DialogManager.ShowNetworking();
		DRNetwork.RequestTask(delegate(RspQueryTask obj) {
			DialogManager.HideNetworking();
			FetchTasks(obj.taskDetails);
			onFinishConfirm();
		});
	}
	
	public static void MarkTaskComplete() {
		_showStarAfterRaceWin = true;
	}
	
	public static void CompleteTask(TaskDetail csTaskDetail) {
		TaskDetail taskDetail = csTaskDetail;
		DialogManager.ShowNetworking();
		DRNetwork.RequestCollectTaskAward(taskDetail.taskCategoryId, taskDetail.id, delegate(RspCollectTaskAward obj) {
			DialogManager.HideNetworking();
			// Glory is read before and after the award so ShowGloryUp can tell whether a threshold
			// was crossed.
			int gloryOld = UserProfile.Glory;
			UserProfile.Dollar += obj.getMoney;
			UserProfile.Gold += obj.getDiamond;
			UserProfile.AddExp(obj.winExp);
			UserProfile.Glory += obj.getReputation;
			int gloryNew = UserProfile.Glory;
			ReplaceTask(obj.updateTask, taskDetail);
			// Only one dialog is shown: a VIP level-up when a VIP task raises the level, otherwise
			// the glory check.
			if (taskDetail.taskCategoryId == (int)TaskCategory.Vip && obj.favour != null && obj.favour.lv > UserProfile.vipLevel) {
				UserProfile.UpdateVIPLevel(UserProfile.vipLevel, obj.favour.lv);
				ShowVIPLevelUp(obj.favour);
			} else {
				ShowGloryUp(gloryOld, gloryNew);
			}
		});
	}
	
	private static void ShowGloryUp(int oldGlory, int curGlory) {
		if (curGlory <= oldGlory) return;
		// Glory counts in blocks of five (1-5, 6-10, ...). From 5 to 6, (6-1)/5 = 1 > (5-1)/5 = 0,
		// so the dialog shows. From 6 to 9 both sides give 1, so it does not.
		if ((curGlory - 1) / 5 <= (oldGlory - 1) / 5) return;
		GloryUpDialog dialog = DialogManager.LoadDialog<GloryUpDialog>();
		GloryUpDialogSetting setting = new GloryUpDialogSetting();
		setting.gloryLevel = curGlory;
		dialog.Setup(setting);  
		dialog.Show();
	}
	
	private static void ShowVIPLevelUp(VIPFavour vipFavour) {
		VIPLevelUpDialog dialog = DialogManager.LoadDialog<VIPLevelUpDialog>();
		// A null _onHideEnd becomes an empty action, so the dialog always has a quit handler.
		VIPLevelUpDialogSetting setting = new VIPLevelUpDialogSetting() { favour = vipFavour, quitHandler = _onHideEnd ?? (() => { }), levelUpHandler = () => { HelpCenter.LoadProfile(); } };
		dialog.Setup(setting);
		dialog.Show();
	}
	
	public static int completedTaskNum {
		get {
			int num = 0;
			if (mainTask != null && mainTask.complete) {
				num++;
			}
			if (dailyTask != null && dailyTask.complete) {
				num++;
			}
			if (sideTasks != null) {
				foreach (TaskDetail taskD in sideTasks.Values) {
					if (taskD.complete) {
						num++;
					}
				}
			}
			if (_vipRewardTask != null && _vipRewardTask.complete) {
				num++;
			}
			// When no task is complete but a race win was marked, 1 is returned so a star can
			// still be shown.
			if (num == 0 && _showStarAfterRaceWin) return 1;
			return num;
		}
	}
	
	public static void Load() {
		BackController.isEnable = false;
		QueryAllTasks(() => {
			string name = "UI_Task.unity3d";
			// The bundle callback is built once and reused by later calls. It opens a panel only
			// when none exists.
			if (onLoadTaskAssetbundle == null) {
				onLoadTaskAssetbundle = (assetBundle) => {
					if (_panelObject == null) {
						UIPrefabManager.LoadAsync("Task/TaskPanel",(obj) => {
							_panelObject = GameObject.Instantiate(obj) as GameObject;
							_panelObject.GetComponent<TaskPanelView>().Show();
							_showStarAfterRaceWin = false;
							// Unloading with false drops the bundle but keeps the panel's loaded
							// assets.
							AssetBundleManager.Unload(assetBundle, false);
							BackController.isEnable = true;
						});
					} else {
						BackController.isEnable = true;
					}
				};
			}
			StorageManager.LoadAssetBundle(name, onLoadTaskAssetbundle, null);
		});
	}
	
	public static void Unload() {
		if (_panelObject != null) {
			_panelObject.GetComponent<TaskPanelView>().Hide();
			GameObject.Destroy(_panelObject);
			_panelObject = null;
		}
		Resources.UnloadUnusedAssets();
	}
}
