/*
 * Holds static state for viewing another player's garage. InitFrom must run first: it stores the
 * visited user's info and turns the server's remaining praise cooldown, in seconds, into a local
 * deadline. PraiseCar checks that deadline, sends the praise, raises the local charm count and
 * notifies delegateOnPraiseCountUpdate listeners. AddFriend and UnFriend pass the visited user's
 * id to SocialController, and UnFriend does so only after its warning dialog is confirmed.
 */
using System;
using Lantevan.Jallabex.Protocol.RaceBasic;

public static class OtherGarageController
{
    static UserInfo m_userInfo;
    static DateTime praiseEndTime;

    //事件
    public static event Action<int> delegateOnPraiseCountUpdate;
    
    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="_otherGarageInfo"></param>
    public static void InitFrom(ResponseOtherGarage _otherGarageInfo)
    {
        m_userInfo = _otherGarageInfo.userInfo;
        // For example, timeLeftOfPraise 3600 sets the deadline one hour from now, and 0 allows
        // praising at once.
        praiseEndTime = DateTime.Now + TimeSpan.FromSeconds(_otherGarageInfo.timeLeftOfPraise);
    }
    
    /// <summary>
    /// 访客基本信息
    /// </summary>
    public static UserInfo userInfo
    {
        get
        {
            return m_userInfo;
        }
    }

    private static void ShowPraisedAlreadyDialog()
    {
        MessageDialog _dialog = DialogManager.LoadDialog<MessageDialog>();
        MessageDialogSetting _setting = new MessageDialogSetting();
        // The deadline is appended with DateTime's default string form, which follows the current
        // culture.
        _setting.tip = StringConfig.GetString("DialogPraisePlayer")+praiseEndTime;
        _setting.is_one_btn = true;
        _dialog.Setup(_setting);
        _dialog.Show();
    }

    /// <summary>
    /// 点赞
    /// </summary>
    public static void PraiseCar()
    {
        if (DateTime.Now < praiseEndTime)
        {//距离下次点赞的时间还没到
            ShowPraisedAlreadyDialog();
            return;
        }

        int _userId = userInfo.userId;
        string _armatureId = userInfo.mainCarGuid;
        // Both ids come from the visited player.
        DRNetwork.PraiseCar(_userId,_armatureId,(_response)=>
        {
            //刷新下次点赞时间
            praiseEndTime = DateTime.Now + TimeSpan.FromSeconds(_response.timeLeftOfPraise);
        });
        // Charm is raised and listeners are told right after the request is sent, without waiting
        // for the response; the callback only refreshes the deadline.
        userInfo.charm += 1;
        if (delegateOnPraiseCountUpdate != null)
        {
            delegateOnPraiseCountUpdate(userInfo.charm);
        }
    }

    public static void AddFriend()
    {
        SocialController.RequestAddFriend(userInfo.userId);
    }

    public static void UnFriend(Action _ok)
    {
        Action finalAction = _ok;
        WarningDialog _dialog = DialogManager.LoadDialog<WarningDialog>();
        WarningDialogSetting _dialogSetting = new WarningDialogSetting();
        _dialogSetting.warningStr = StringConfig.GetString("DialogDeleteFriend");
        _dialogSetting.titleName = "titleUnFriend";
        _dialogSetting.onOkClick = () =>
        {
            // _ok is forwarded as RequestRemoveFriend's callback, so it runs only via the OK
            // button.
            SocialController.RequestRemoveFriend(userInfo.userId,finalAction);
        };
        _dialog.Setup(_dialogSetting);
        _dialog.Show();
    }
}
