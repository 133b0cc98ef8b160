using UnityEngine;
using System;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// Every field is null until the creator assigns it.
/// </summary>
public class UpgradeDoneDialogSetting
{
    public Action buyHandler;
    public Action quitHandler;
    public String title;
    public CarAssembly carAssembly;
    public String carUUID;
    /// <summary>
    /// The part's level before the upgrade and the exp it earned, as the delivery reported them.
    /// </summary>
    public int oldLvl;
    public int expGot;
}

public class VIPLevelUpDialogSetting
{
    public VIPFavour favour;
    public Action levelUpHandler;
    public Action quitHandler;
}
