using UnityEngine;
using System;

/// <summary>
/// 荣誉奖励设置。
/// </summary>
public class GloryBonusDialogSetting
{
    /// <summary>
    /// 荣誉？奖励的金钱
    /// </summary>
    public int AwardGold;

    /// <summary>
    /// 获取奖励时的回调
    /// </summary>
    public Action Event;
}
