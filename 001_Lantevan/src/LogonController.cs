/*
 * Handles the player's account identity: logon with a device uuid kept in PlayerPrefs, linking
 * that account to Facebook or Google+, and loading game data after logon. A bind request returns
 * an account id. If it matches the current uuid, the bind succeeded. If it is empty, the bind
 * failed. If it is another id, the social account already owns other data, and the player can
 * switch to that account through RelogonTo, which rewrites the stored uuid and restarts at the
 * Logon scene. The Google+ path is driven by PlusPlugin events subscribed in the static
 * constructor, not by direct callbacks. RoutineInitilizeGame finishes only after the game-init,
 * IAP query and message-registration requests have all called back in turn.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.jallabex.protocol.Logon;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class LogonController : MonoBehaviour
{

	/// <summary>
	/// PlayerPrefs keys; changing them makes existing installs lose their stored uuid and bind
	/// codes.
	/// </summary>
	private const string LOGON_SAVE_KEY_FOR_GUID = "LS_GUID";
	private const string LOGON_SAVE_KEY_FOR_FB_CODE = "DR_FB_CODE";
	private const string LOGON_SAVE_KEY_FOR_GOOGLE_PLUS_CODE = "DR_GOOGLE_PLUS_CODE";

	#region Login & logoff
	// -----------------------------------------------------
	// Login & logoff
	// -----------------------------------------------------

	public static System.Action onLogonSuccess;
	/// <summary>
	/// Stored because the Google+ bind finishes inside the PlusPlugin.onConnected handler; each
	/// BindToGooglePlus call overwrites it.
	/// </summary>
	static Action onGooglePlusBindSuccess;

	/// <summary>
	/// Runs once, before the class is first used, so the PlusPlugin handlers are subscribed before
	/// any bind attempt can start.
	/// </summary>
	static LogonController()
	{
		PlusPlugin.onConnected += OnPlusConnected;
		PlusPlugin.onConnectionCanceled += OnPlusConnectionCanceled;
	}

	public static string uuid
	{
		get
		{
			// On first access the uuid from StorageManager is copied into PlayerPrefs. From then
			// on the stored value wins, which is how RelogonTo switches accounts.
			if (!PlayerPrefs.HasKey(LOGON_SAVE_KEY_FOR_GUID))
			{
				uuid = StorageManager.LoadUUID();
			}
			
			return PlayerPrefs.GetString(LOGON_SAVE_KEY_FOR_GUID, StorageManager.LoadUUID());
		}
		set { PlayerPrefs.SetString(LOGON_SAVE_KEY_FOR_GUID, value); }
	}
	
	public static string fbCode
	{
		get { return PlayerPrefs.GetString(LOGON_SAVE_KEY_FOR_FB_CODE, string.Empty); }
		set { PlayerPrefs.SetString(LOGON_SAVE_KEY_FOR_FB_CODE, value); }
	}

	public static string googlePlusCode
	{
		get { return PlayerPrefs.GetString(LOGON_SAVE_KEY_FOR_GOOGLE_PLUS_CODE, string.Empty); }
		set { PlayerPrefs.SetString(LOGON_SAVE_KEY_FOR_GOOGLE_PLUS_CODE, value); }
	}
	
	/// <summary>
	/// Bound means a non-empty code is stored locally; logon refreshes these codes from the server.
	/// </summary>
	public static bool isBoundToFacebook
	{
		get
		{
			return !string.IsNullOrEmpty(fbCode);
		}
	}
	
	public static bool isBoundToGooglePlus
	{
		get
		{
			return !string.IsNullOrEmpty(googlePlusCode);
		}
	}

	/// <summary>
	/// The account has been bound to Facebook or Google+.
	/// </summary>
	public static bool isBindedBefore
	{
		get
		{
			return isBoundToFacebook || isBoundToGooglePlus;
		}
	}

	/// <summary>
	/// result is 0 while the request is pending, 1 on success (accountID &gt; 0) and 2 on failure.
	/// Each failure calls onFailed, shows the failure dialog and then retries, so the routine ends
	/// only on success.
	/// </summary>
	static IEnumerator RoutineLogon(Action onSuccess, Action<string> onFailed = null)
	{
		int result;
		string code;

		while (true)
		{
			// Reset on every attempt so a previous failure does not skip the wait for the next
			// response.
			result = 0;
			code = string.Empty;
			
			DRNetwork.RequestLogon(uuid, (response) => {
				if (response.accountID > 0)
				{
					// Replaces the local bind codes with the server's, so isBoundToFacebook and
					// isBoundToGooglePlus match the account just logged into.
					fbCode = response.loginInfo.fbCode;
					googlePlusCode = response.loginInfo.googlePlusCode;
					result = 1;
				}
				else
				{
					if (onFailed != null)
					{
						onFailed(response.msg);
					}
					
					code = response.msg;
					result = 2;
				}
			});
			
			while (result == 0)
			{
				yield return 0;
			}
			
			if (result == 1)
			{
				onSuccess();
				yield break;
			}
			else if (result == 2)
			{
				// Waits for the dialog routine to finish before the loop sends the next logon
				// request.
				yield return MainThreadRunner.RunCoroutine(ShowLogonFailedDialog(code));
			}
		}
	}
	
	static IEnumerator ShowLogonFailedDialog(string code)
	{
		var messageSetting = new MessageDialogSetting();
		messageSetting.no_event = () => { };
		messageSetting.tip = code;
		// Confirming the failure dialog quits the application; declining does nothing extra, so
		// the retry follows.
		messageSetting.ok_event = () => {
			Application.Quit();
		};
		
		var dialog = DialogManager.LoadDialog<MessageDialog>();
		dialog.Setup(messageSetting);
		dialog.Show();
		
		while (dialog.IsHide)
		{
			yield return 0;
		}
		
		yield break;
	}

	public static Coroutine Logon(Action onSuccess)
	{
		// No onFailed handler is passed, so failures are reported only through the dialog.
		return MainThreadRunner.RunCoroutine(RoutineLogon(onSuccess));
	}

	static void ShowWarningDialog(string message)
	{
		var dialog = DialogManager.LoadDialog<WarningDialog>();
		var setting = new WarningDialogSetting();
		setting.isBlockClickBackground = true;
		setting.warningStr = message;
		dialog.Setup(setting);
		dialog.Show();
	}

	public static void RelogonTo(string targetUuid)
	{
		// Must be set before Relogon so the Logon scene logs in with the target account.
		uuid = targetUuid;
		Relogon();
	}
	
	public static void Relogon()
	{
		// Clears scene history, queued events and garage page state before returning to the Logon
		// scene, so nothing from the old account carries over.
		SceneController.Reset();
		EventQueue.Clear();
		GaragePageController.Clear();
		SceneController.ToScene(SceneController.Type.Logon, null, true);
	}
	
	/// <summary>
	/// Picks the warning text by bind type; confirming switches this device to the account id the
	/// server returned.
	/// </summary>
	static void ShowReloadUserDataDialog(string targetUuid, BindType bindType)
	{
		string code = targetUuid;
		var dialogManager = DialogManager.LoadDialog<WarningDialog>();
		var setting = new WarningDialogSetting();

		if (bindType == BindType.Facebook)
		{
			Debug.Log("This Facebook account has owned game data already.Load it?,targetGUID=" + code + ",currentGUID=" + uuid);
			setting.warningStr = StringConfig.GetString("DialogFacebookOwned");
		}
		else if (bindType == BindType.GooglePlus)
		{
			Debug.Log("This Google+ account has owned game data already.Load it?,targetGUID=" + code + ",currentGUID=" + uuid);
			setting.warningStr = StringConfig.GetString("DialogGoogleOwned");
		}
		else
		{
			Debug.Log("This Unknown account has owned game data already.Load it?,targetGUID=" + code + ",currentGUID=" + uuid);
			setting.warningStr = "This Unknown account already has saved data. Load it?";
		}

		setting.onOkClick = () => {
			RelogonTo(code);
		};

		dialogManager.Setup(setting);
		dialogManager.Show();
	}
	
	public static void ReqLoginFacebookAction()
	{
		// This flag is set before the request and checked here, so the Facebook bind award is
		// requested at most once while it stays true.
		if (UserProfile.isLoginFacebook)
		{
			return;
		}
		
		UserProfile.isLoginFacebook = true;
		DialogManager.ShowNetworking();

		int actionType = (int)AwardAction.BindFacebook;
		int actionConfig = EconomyData.FacebookBinding;

		// The response handler is created once and reused; it copies diamondNum into Dollar and
		// libertyStatueNum into Gold.
		if (onLoginAction == null)
		{
			onLoginAction = (response) => {
				DialogManager.HideNetworking();
				UserProfile.Dollar = response.diamondNum;
				UserProfile.Gold = response.libertyStatueNum;
			};
		}

		DRNetwork.RequestAwardAction((AwardAction)actionType, actionConfig, onLoginAction);
	}
	
	public static void ReqLoginGooglePlusAction()
	{
		if (UserProfile.isLoginGooglePlus)
		{
			return;
		}
		
		UserProfile.isLoginGooglePlus = true;
		DialogManager.ShowNetworking();
		DRNetwork.RequestAwardAction(AwardAction.BindGooglePlus, EconomyData.GooglePlusBinding, (response) => {
			DialogManager.HideNetworking();
			UserProfile.Dollar = response.diamondNum;
			UserProfile.Gold = response.libertyStatueNum;
		});
	}
	
	/// <summary>
	/// Logs into Facebook first, then asks the server to bind FB.accessToken to the current uuid.
	/// onFailed runs only when the Facebook login itself fails. The server's "failed" and "already
	/// owned" outcomes show dialogs but call neither callback.
	/// </summary>
	public static void BindToFacebook(Action onSuccess = null, Action onFailed = null)
	{
		FacebookController.LoginFacebook(() => {
			DialogManager.ShowNetworking();
			DRNetwork.RequestBinding(uuid, BindType.Facebook, FB.accessToken, (response) => {
				DialogManager.HideNetworking();
				
				if (uuid == response.accountID)
				{
					// Bind to current account succeed
					
					fbCode = FB.accessToken;
					// The bind code is saved before the award request and the toast.
					ReqLoginFacebookAction();
					TopNotificationController.PushToast(StringConfig.GetString("DialogFaceBookLinkSuccessful"));
					if (onSuccess != null)
					{
						onSuccess();
					}
				}
				else
				{
					if (string.IsNullOrEmpty(response.accountID))
					{
						ShowWarningDialog(StringConfig.GetString("DialogFaceBookLinkFailed"));
					}
					else
					{
						// A different, non-empty id means this Facebook account already holds
						// other game data.
						ShowReloadUserDataDialog(response.accountID, BindType.Facebook);
					}
				}
			});
		}, (result) => {
			ShowWarningDialog(StringConfig.GetString("DialogFaceBookLinkFailed"));
			if (onFailed != null)
			{
				onFailed();
			}
		});
	}
	
	public static void UnbindFacebook(Action onSuccess)
	{
		DialogManager.ShowNetworking();
		// The response content is not checked: whenever the callback runs, the stored code is
		// cleared and onSuccess is called.
		DRNetwork.RequestUnBind(uuid, BindType.Facebook, fbCode, (response) => {
			DialogManager.HideNetworking();
			fbCode = null;
			onSuccess();
		});
	}
	
	/// <summary>
	/// Handler delegates kept in static fields so each one is created only once and then reused.
	/// </summary>
	static Action<RspAwardAction> onLoginAction;
	static Action onPlusConnectionCanceledAction;
	static Action onPlusConnectedFailedAction;
	
	public static void BindToGooglePlus(Action onSuccess = null)
	{
		DialogManager.ShowNetworking();
		onGooglePlusBindSuccess = onSuccess;
		// If Google+ is already connected, binding goes ahead at once. Otherwise, after Login, the
		// plugin's onConnected event calls OnPlusConnected, and a cancel hides the networking
		// indicator.
		if (PlusPlugin.isConnected)
		{
			Debug.LogError("Google+ has been connected!");
			OnPlusConnected();
		}
		else
		{
			// Login
			PlusPlugin.Setup();
			PlusPlugin.Login();
		}
	}
	
	static void OnPlusConnected()
	{
		// Without a person id there is nothing to bind, so the failure path runs and the server is
		// not contacted.
		if (string.IsNullOrEmpty(PlusPlugin.personId))
		{
			Debug.LogError("Google+ id is null");
			OnPlusConnectedFailed();
			return;
		}
		
		// Binding
		DialogManager.ShowNetworking();
		// Same three-way outcome as the Facebook bind, with the Google+ person id as the bind
		// code.
		DRNetwork.RequestBinding(uuid, BindType.GooglePlus, PlusPlugin.personId, (response) => {
			DialogManager.HideNetworking();
			
			if (uuid == response.accountID)
			{
				googlePlusCode = PlusPlugin.personId;
				ReqLoginGooglePlusAction();
				TopNotificationController.PushToast(StringConfig.GetString("DialogGoogleLinkSuccessful"));
				if (onGooglePlusBindSuccess != null)
				{
					onGooglePlusBindSuccess();
				}
			}
			else 
			{
				if (string.IsNullOrEmpty(response.accountID))
				{
					ShowWarningDialog(StringConfig.GetString("DialogGoogleLinkFailed"));
				}
				else
				{
					ShowReloadUserDataDialog(response.accountID, BindType.GooglePlus);
				}
			}
		});
	}
	
	static void OnPlusConnectedFailed()
	{
		if (onPlusConnectedFailedAction == null)
		{
			onPlusConnectedFailedAction = ShowPlusConnectedFailed;
		}
		// Runs the cached failure handler through MainThreadRunner.Run instead of calling it
		// directly.
		MainThreadRunner.Run(onPlusConnectedFailedAction);
	}
	
	static void OnPlusConnectionCanceled()
	{
		if (onPlusConnectionCanceledAction == null)
		{
			onPlusConnectionCanceledAction = () => {
				Debug.Log("OnPlusConnectionCanceled");
				DialogManager.HideNetworking();
			};
		}
		MainThreadRunner.Run(onPlusConnectionCanceledAction);
	}
	
	public static void UnbindGooglePlus(Action onSuccess)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestUnBind(uuid, BindType.GooglePlus, googlePlusCode, (response) => {
			DialogManager.HideNetworking();
			googlePlusCode = null;
			
			// Disconnecting also means a later BindToGooglePlus goes through Setup and Login
			// again.
			if (PlusPlugin.isConnected)
			{
				PlusPlugin.RevokeAccessAndDisconnect();
			}
			
			if (onSuccess != null)
			{
				onSuccess();
			}
		});
	}
	
	#endregion
	
	#region Initilize game
	// -----------------------------------------------------
	// Initilize game
	// -----------------------------------------------------

	public static IEnumerator RoutineInitilizeGame()
	{
		// Clears the timer, queued events, and world map and booth state before new init data
		// arrives. The social, tutorial and config requests below are fired without being awaited;
		// only the registration callback ends the wait.
		GameTimer.currentTimestamp.Reset();
		
		EventQueue.Clear();
		WorldMapController.Reset();
		BoothController.Reset();
		
		var success = false;
		
		DRNetwork.RequestGameInit(response => {
			SocialController.RequestPendingFriends(friends => {
				DebugUtils.Log(DebugUtils.Type.Logon, "Request pending friends success.Count:" + friends.Count);
			});
			
			SocialController.RequestFirendList(() => {
				DebugUtils.Log(DebugUtils.Type.Logon, "RequestFirendList success.Count:" + SocialController.FriendsCount);
			});

			RackspaceHelper.LoadConfigFromServer(() => {
				DebugUtils.Log(DebugUtils.Type.Logon, "RackspaceHelper.LoadFromServer");
			});

			TutorialController.LoadStepFromServer(() => {
				DebugUtils.Log(DebugUtils.Type.Logon, "TutorialController.LoadStepFromServer");
			});

			TutorialController.LoadTriggerFromServer(() => {
				DebugUtils.Log(DebugUtils.Type.Logon, "TutorialController.LoadTriggerFromServer");
			});
            
			// All static data and controllers are initialised only after the IAP item query
			// completes, using the same init response.
			ShopController.QueryIAPItems(() => {
				EconomyData.Init(response.ServerGameData);
				LevelAndGloryData.Init(response.ServerGameData);
				PVPData.InitFrom(response);
				UpgradeMasterData.Init(response.ServerGameData);
				RacingPropsData.Init(response.ServerGameData);
				GarageProfile.Init(response.Garage);
				UserProfile.Init(response);
				TrainingController.Init(response);
				DeliverController.Init(response);
				UpgradeController.Init(response);
				DiscountController.Init(response.DiscountInfo);
				ClubController.Init(response);
				TaskController.FetchTasks(response.CurrentTaskDetailMap);
				GiftPackageController.Setup(response.GiftPackages);
				VIPPackageController.Setup(response.ServerGameData);
				URLConstant.Init(response.ServerGameData);
				FetchDialogs(response);
				RandomRaceController.RequestInitRandomRace();
				EliminationMatchController.AddRacesToUnsubmited(response.RacingReminder);

				DRNetwork.RequestRegMessage(() => {
					// Logon subscribers run before success is set, so they finish before this
					// coroutine resumes.
					if (LogonController.onLogonSuccess != null)
					{
						LogonController.onLogonSuccess();
					}
					
					success = true;
				});

				// Runs right after the registration request is sent, not after it calls back.
				OffLineNotificationController.Clear();
			});
		});
		
		// Polls once per frame until the registration callback sets success.
		while (!success)
		{
			yield return 0;
		}
		
		yield break;
	}
	
	public static Coroutine InitilizeGameData()
	{
		return MainThreadRunner.RunCoroutine(RoutineInitilizeGame());
	}

	/// <summary>
	/// Queues a ranking page only once the tutorial has ended. User ranking takes precedence: with
	/// both HasUserSort and HasGuildSort true, the friend category with player tab 0 is shown.
	/// </summary>
	static void FetchDialogs(ResponseInit initData)
	{
		LoginRewardDialog.Setup();
		PushClaimController.Setup(initData);

		if (initData.HasUserSort == true || initData.HasGuildSort == true)
		{
			if (TutorialController.Step == TutorialController.TutorialStep.End)
			{
				if (initData.HasUserSort)
				{
					RankingController.currentTab = (int)RankingController.Category.FriendWhoCheckedMeMost;
					RankingController.currentPlayerTab = 0;
					EventQueue.PushAction(RoutineShowRanking());
				}
				else if (initData.HasGuildSort)
				{
					RankingController.currentTab = (int)RankingController.Category.DrawMulaChampion;
					RankingController.currentClubTab = 1;
					EventQueue.PushAction(RoutineShowRanking());
				}
			}
		}
	}

	static IEnumerator RoutineShowRanking()
	{
		GaragePageController.ToPage(GaragePageController.PageType.ClubRank, false);
		// Pauses the event queue until the next frame while the page opens. The routine then lasts
		// until the player leaves the ClubRank page.
		EventQueue.IsEnable = false;
		MainThreadRunner.RunOnNextFrame(() => {
			EventQueue.IsEnable = true;
		});

		while (GaragePageController.CurrentPage == GaragePageController.PageType.ClubRank)
		{
			yield return 0;
		}

		yield break;
	}
	
	static void ShowPlusConnectedFailed()
	{
		Debug.Log("OnPlusConnectedFailed");
		// Hides the indicator shown by BindToGooglePlus before warning.
		DialogManager.HideNetworking();
		ShowWarningDialog(StringConfig.GetString("DialogGoogleLinkFailed"));
	}
	#endregion
}
