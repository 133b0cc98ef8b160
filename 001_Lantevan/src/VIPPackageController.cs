/*
 * Holds the VIP tool packages sent by the server and runs their purchase. Setup must run first. It
 * empties the current list and then, when the server data carries a package list, takes that list
 * instead, so Count and GetPackage read whatever the last Setup left. Buy lets only VIP users go
 * on. It checks the balance in the package's currency and opens a price dialog whose confirm
 * button calls ConfirmBuy, which sends the request and writes the returned balances and VIP time
 * into UserProfile.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.JallaBex.Protocol.Common;

public class VIPPackageController
{
	#region Static Data

	private static List<VipToolInfo> _packages = new List<VipToolInfo>();

	#endregion

	#region Public

	public static void Setup(ServerGameData data)
	{
		_packages.Clear();

		if (data.VipToolList != null)
		{
			_packages =   data.VipToolList;
		}
	}

	public static int Count
	{
		get  {  return _packages.Count;  }
	}

	public static VipToolInfo GetPackage(int index)
	{
		// The index must lie between 0 and Count minus 1, or List indexing throws.
		return _packages [index];
	}

	static void ShowNoEnough(PurchaseType type)
	{
		NoEnoughDialog dialog = DialogManager.LoadDialog<NoEnoughDialog>();

		dialog.CurrencyType = type;

		dialog.Show();
	}

	public static void Buy(VipToolInfo info)
	{
		if(UserProfile.IsVip)
		{
			#region


			PriceDialog dialog = DialogManager.LoadDialog<PriceDialog>();
			PriceDialogSetting setting = new PriceDialogSetting();

			// PurchaseType 0 charges Dollar and any other value charges Gold. With PurchaseNum 50
			// and Dollar 30, the not-enough dialog opens and Buy returns.
			if(info.PurchaseType == 0)
			{
				if (info.PurchaseNum > UserProfile.Dollar)
				{
					ShowNoEnough(PurchaseType.Dollar);
					return;
				}

				setting.cashPrice = info.PurchaseNum;
				setting.goldPrice = 0;

				setting.CashPromotionPrice = info.PurchaseNum;
				setting.GoldPromotionPrice = 0;;
			}
			else
			{
				if (info.PurchaseNum > UserProfile.Gold)
				{
					ShowNoEnough(PurchaseType.Gold);
					return;
				}

				setting.cashPrice = 0;
				setting.goldPrice = info.PurchaseNum;

				setting.CashPromotionPrice = 0;
				setting.GoldPromotionPrice = info.PurchaseNum;
			}


			setting.tip = StringConfig.GetString("textSure");
			// The purchase request goes out only when the user confirms the price dialog.
			setting.okEvent = () =>
			{
				ConfirmBuy(info);
			};

			setting.VIPLevelForDisplay= UserProfile.vipLevel;

			setting.VIPLeftDay= UserProfile.VIPRestTime;

			dialog.Setup(setting);
			dialog.Show();
			#endregion
		}
		else
		{
			//弹出提示


			WarningDialog warning = DialogManager.LoadDialog<WarningDialog>();

			WarningDialogSetting setting = new WarningDialogSetting();

			// Users who are not VIP only see a warning, and its OK handler does nothing.
			setting.onOkClick = () =>
			{
				
			};
			setting.warningStr = StringConfig.GetString("BecameVIPFirst");
			setting.showOneOption = false;

			warning.Setup(setting);

			warning.Show();
		}
	}

	static void ConfirmBuy(VipToolInfo info)
	{
		#region

		// The networking indicator stays up until the server reply arrives, and the callback hides
		// it first.
		DialogManager.ShowNetworking();
		DRNetwork.RequestBuyVIP (info, (a) => 
		{
			DialogManager.HideNetworking();
			{

				// Balances are overwritten with the server's figures, not reduced locally. The VIP
				// time left is rebuilt from the reply's seconds.
				UserProfile.Gold = a.silver;
				UserProfile.Dollar = a.bullseye;
				
				UserProfile.UpdateVIPRemain(TimeSpan.FromSeconds(a.leftSecond));
				DataAnalysis.LogBuyVIP(info);


			}
		});
		#endregion
	}

	#endregion
}
