/*
 * Data for NoEnoughFuelDialog.Setup: button and video callbacks, currency type and price.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;


public class NoEnoughFuelDialogSetting
{
	public Action fillEvent;
	public Action watchEvent;
    public Action videoEndEvent;
	public PurchaseType type;
	public int price;
}
