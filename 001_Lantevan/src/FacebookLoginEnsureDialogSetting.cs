using System;

/// <summary>
/// 对话框设置
/// </summary>
public class FacebookLoginEnsureDialogSetting
{
    /// <summary>
    /// Either action may be null; the dialog checks before calling.
    /// </summary>
    public Action OkEvent;
    public Action NoEvent;

    /// <summary>
    /// Zero or less hides that price.
    /// </summary>
    public int PriceInGold; //金钱购买的价格：钻石
    public int PriceInFacebook; //金钱购买的价格：Facebook
}
