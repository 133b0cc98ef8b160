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
}

public class VIPLevelUpDialogSetting
{
    public VIPFavour favour;
    public Action levelUpHandler;
    public Action quitHandler;
}
