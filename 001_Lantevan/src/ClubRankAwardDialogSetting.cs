using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubRankAwardDialogSetting
{
	public System.Action onCloseTapped;
	/// <summary>
	/// The weekly club award the server pushed; the dialog reads the season, lists and claim from it.
	/// </summary>
	public PublishGuildAward GetAwards;
}
