/*
 * Fixed help page addresses plus static helpers that each open one page in a dialog. Every helper
 * goes through LoadHelpDialog; only the legal page passes a title key other than the default.
 * LoadProps opens the page stored in ItemUrl.
 */
using LitJson;
using UnityEngine;

public static class HelpCenter
{
	public const string IndexUrl = "http://help.example/jallabexhelp";
	
	public const string VehiclesUrl = "http://help.example/jallabexhelp/vehicle.htm";
	
	public const string RefitUrl = "http://help.example/jallabexhelp/refit.htm";
	
	public const string LadderUrl = "http://help.example/jallabexhelp/ladder.htm";
	
	public const string KnockoutUrl = "http://help.example/jallabexhelp/knockout.htm";
	
	public const string TaskUrl = "http://help.example/jallabexhelp/task.htm";
	
	public const string ItemUrl = "http://help.example/jallabexhelp/item.htm";
	
	public const string ProfileUrl = "http://help.example/jallabexhelp/profile.htm";
	
	public const string VIPUrl = "http://help.example/jallabexhelp/vip.htm";
	
	public const string LegalPageUrl = "http://help.example/jallabexhelp/Legal%20Page.htm";
	
	/// <summary>
	/// Gets the dialog from DialogManager, calls Setup before Show so the page and title are set
	/// when it appears, and returns the dialog for further use.
	/// </summary>
	public static HelpDialog LoadHelpDialog (string url, string titleContent = "titleInfo")
	{
		HelpDialog dialog = DialogManager.LoadDialog<HelpDialog>();
		dialog.Setup(url, titleContent);
		dialog.Show();
		return dialog;
	}
	
	public static void LoadIndex ()
	{
		LoadHelpDialog(IndexUrl);
	}
	
	public static void LoadVehicles ()
	{
		LoadHelpDialog(VehiclesUrl);
	}
	
	public static void LoadRefit ()
	{
		LoadHelpDialog(RefitUrl);
	}
	
	public static void LoadLadder ()
	{
		LoadHelpDialog(LadderUrl);
	}
	
	public static void LoadKnockout ()
	{
		LoadHelpDialog(KnockoutUrl);
	}
	
	public static void LoadTask ()
	{
		LoadHelpDialog(TaskUrl);
	}
	
	public static void LoadProps ()
	{
		LoadHelpDialog(ItemUrl);
	}
	
	public static void LoadProfile ()
	{
		LoadHelpDialog(ProfileUrl);
	}
	
	public static void LoadVIP ()
	{
		LoadHelpDialog(VIPUrl);
	}
	
	public static void LoadLegalPage()
	{
		LoadHelpDialog(LegalPageUrl, "titleLegalInfo");
	}
}
