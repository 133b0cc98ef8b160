/*
 * Gives each message class a short number, turns message objects into bytes, and rebuilds objects
 * from a number plus bytes, using the Thrift compact protocol both ways. The constructor fills one
 * dictionary that maps a full runtime type name to its number. getIndex reads that dictionary to
 * number an outgoing object, and serialize writes the object's fields into a new byte array.
 * create goes the other way: a switch that repeats the same numbering picks the class, and the new
 * instance is filled by reading the bytes. The dictionary and the switch are two separate copies
 * of one table, so any entry that is added, removed or renumbered has to change in both places.
 */
using BrariRio.ClientAPI;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.messages
{
	/// <summary>
	/// Holds no state except the name table. Only the constructor fills it, because add is private
	/// and called nowhere else, so after construction getIndex only reads it. serialize and create
	/// build their own streams on each call and share nothing with the table or with each other.
	/// </summary>
	public class MessageFactory : IGameMessageFactory
	{
		/// <summary>
		/// The keys are full type names and the values are the numbers that create's switch also
		/// uses. A string key with the default comparer matches ordinally and is case-sensitive, so
		/// a key has to be character-for-character identical to what Type.ToString returns at run
		/// time.
		/// </summary>
		private Dictionary<string, short> typeIndices = new Dictionary<string, short>();

		/// <summary>
		/// Registers the message types in blocks of hundreds, one block per namespace group, in
		/// ascending order. Dictionary.Add throws ArgumentException when a name is repeated, so
		/// listing one type twice makes the constructor itself fail. A repeated number is not
		/// checked. Two names given the same number would both be numbered the same by getIndex,
		/// but create can turn that number into only one of the two classes.
		/// </summary>
		public MessageFactory()
		{
			// The Client group holds indexes 1 and 2, the only entries below 100. Index 0 is never
			// registered here, and create has no case for it.
			this.add(1, "Lantevan.JallaBex.Protocol.Client.FriendChatCache");
			this.add(2, "Lantevan.JallaBex.Protocol.Client.TutorialCustomData");
			// The Cloudfile group runs from 100 to 106. The literals mix decimal and hex: 0x65 is
			// 101 and 0x6a is 106, so the sequence has no gaps. Writing a number in either base
			// gives the same short value.
			this.add(100, "Lantevan.Jallabex.Protocol.Cloudfile.AvatarFileInfoMapper");
			this.add(0x65, "Lantevan.Jallabex.Protocol.Cloudfile.CloudFile");
			this.add(0x66, "Lantevan.Jallabex.Protocol.Cloudfile.DeleteFile");
			this.add(0x67, "Lantevan.Jallabex.Protocol.Cloudfile.RequestFile");
			this.add(0x68, "Lantevan.Jallabex.Protocol.Cloudfile.RequestSubmitFile");
			this.add(0x69, "Lantevan.Jallabex.Protocol.Cloudfile.ResponseSubmitFile");
			this.add(0x6a, "Lantevan.Jallabex.Protocol.Cloudfile.RspDeleteFile");
			// Client and Common use the namespace spelling JallaBex.Protocol. Most other groups
			// use Jallabex.Protocol, and Logon uses jallabex.protocol. The strings are
			// matched exactly against the runtime type name, so each must keep the casing of the
			// namespace its class is declared in. Changing the case here alone would make getIndex
			// return -1 for every affected type.
			this.add(200, "Lantevan.JallaBex.Protocol.Common.CustomProperty");
			// 0xc9 is 201, so this entry directly follows the 200 entry above. The Common group
			// continues in single steps up to 0xe5, which is 229, and ends with 230 written in
			// decimal. With 31 entries it is the largest block after RaceBasic, but it still stays
			// well below the Config block at 300.
			this.add(0xc9, "Lantevan.JallaBex.Protocol.Common.IAPItem");
			this.add(0xca, "Lantevan.JallaBex.Protocol.Common.IMMessage");
			this.add(0xcb, "Lantevan.JallaBex.Protocol.Common.IMUser");
			this.add(0xcc, "Lantevan.JallaBex.Protocol.Common.LeagueAward");
			this.add(0xcd, "Lantevan.JallaBex.Protocol.Common.LvUpResult");
			this.add(0xce, "Lantevan.JallaBex.Protocol.Common.PublishAccountFill");
			this.add(0xcf, "Lantevan.JallaBex.Protocol.Common.PurchaseTokenInfo");
			this.add(0xd0, "Lantevan.JallaBex.Protocol.Common.PVPAward");
			this.add(0xd1, "Lantevan.JallaBex.Protocol.Common.PVPExp");
			this.add(210, "Lantevan.JallaBex.Protocol.Common.RefreshIAPItems");
			this.add(0xd3, "Lantevan.JallaBex.Protocol.Common.ReqAwardAction");
			this.add(0xd4, "Lantevan.JallaBex.Protocol.Common.ReqCompleteOfferwall");
			this.add(0xd5, "Lantevan.JallaBex.Protocol.Common.ReqCustomProperty");
			this.add(0xd6, "Lantevan.JallaBex.Protocol.Common.ReqRegGcmCode");
			this.add(0xd7, "Lantevan.JallaBex.Protocol.Common.ReqRSToken");
			this.add(0xd8, "Lantevan.JallaBex.Protocol.Common.RequestAssetVersion");
			this.add(0xd9, "Lantevan.JallaBex.Protocol.Common.RequestRegMsg");
			this.add(0xda, "Lantevan.JallaBex.Protocol.Common.RequestThirdPartyIAP");
			this.add(0xdb, "Lantevan.JallaBex.Protocol.Common.RequestUnRegTopicMsg");
			this.add(220, "Lantevan.JallaBex.Protocol.Common.RequestVerifyIAP");
			this.add(0xdd, "Lantevan.JallaBex.Protocol.Common.ResendRequest");
			this.add(0xde, "Lantevan.JallaBex.Protocol.Common.ResponseVerifyIAP");
			this.add(0xdf, "Lantevan.JallaBex.Protocol.Common.RspAwardAction");
			this.add(0xe0, "Lantevan.JallaBex.Protocol.Common.RspCompleteOfferwall");
			this.add(0xe1, "Lantevan.JallaBex.Protocol.Common.RspCustomProperty");
			this.add(0xe2, "Lantevan.JallaBex.Protocol.Common.RspRefreshIAPItems");
			this.add(0xe3, "Lantevan.JallaBex.Protocol.Common.RspToken");
			this.add(0xe4, "Lantevan.JallaBex.Protocol.Common.ToolCnt");
			this.add(0xe5, "Lantevan.JallaBex.Protocol.Common.VerifyPara");
			this.add(230, "Lantevan.JallaBex.Protocol.Common.VerifyResult");
			// The Config group covers 300 through 0x130, which is 304. The matching cases in
			// create start at the same values, and the two places have to agree or a round trip
			// through create would produce a different class or null.
			this.add(300, "Lantevan.Jallabex.Protocol.Config.AssemblyConfig");
			this.add(0x12d, "Lantevan.Jallabex.Protocol.Config.CarConfig");
			this.add(0x12e, "Lantevan.Jallabex.Protocol.Config.ColorInfo");
			this.add(0x12f, "Lantevan.Jallabex.Protocol.Config.DecalInfo");
			this.add(0x130, "Lantevan.Jallabex.Protocol.Config.StageConfig");
			// The Error group has only two numbers: 0x190 is 400 and 0x191 is 401. Because nothing
			// else is registered between 304 and 400, the numbers in that gap fall to the default
			// branch of create.
			this.add(0x190, "Lantevan.Jallabex.Protocol.Error.ServerError");
			this.add(0x191, "Lantevan.Jallabex.Protocol.Error.ServerWarning");
			// The GameData group runs from 500 to 0x1fc, which is 508. Nine consecutive numbers,
			// each one also a case in create that builds the class of the same name.
			this.add(500, "Lantevan.Jallabex.Protocol.GameData.Award");
			this.add(0x1f5, "Lantevan.Jallabex.Protocol.GameData.AwardCar");
			this.add(0x1f6, "Lantevan.Jallabex.Protocol.GameData.PvpDollorData");
			this.add(0x1f7, "Lantevan.Jallabex.Protocol.GameData.ServerGameData");
			this.add(0x1f8, "Lantevan.Jallabex.Protocol.GameData.SpreadData");
			this.add(0x1f9, "Lantevan.Jallabex.Protocol.GameData.ToolInfo");
			this.add(0x1fa, "Lantevan.Jallabex.Protocol.GameData.UpgradeCoinPair");
			this.add(0x1fb, "Lantevan.Jallabex.Protocol.GameData.UpgradeMaster");
			this.add(0x1fc, "Lantevan.Jallabex.Protocol.GameData.VipToolInfo");
			// The Logon group runs from 600 to 0x25e, which is 606. These strings keep the
			// lowercase namespace segments exactly as written, and so do the matching new
			// expressions in create's cases 600 through 606.
			this.add(600, "Lantevan.jallabex.protocol.Logon.BindDetail");
			this.add(0x259, "Lantevan.jallabex.protocol.Logon.BindRequest");
			this.add(0x25a, "Lantevan.jallabex.protocol.Logon.BindResponse");
			this.add(0x25b, "Lantevan.jallabex.protocol.Logon.LogonRequest");
			this.add(0x25c, "Lantevan.jallabex.protocol.Logon.LogonResponse");
			this.add(0x25d, "Lantevan.jallabex.protocol.Logon.UnbindRequest");
			this.add(0x25e, "Lantevan.jallabex.protocol.Logon.UnbindResponse");
			// The Manage group runs from 700 to 0x2cc, which is 716. 0x2bd is 701 and 0x2c5 is
			// 709. The decimal 710 in the middle is just the next step, not a break in the
			// sequence.
			this.add(700, "Lantevan.Jallabex.Protocol.Manage.MoneyUpdateWhenLogon");
			this.add(0x2bd, "Lantevan.Jallabex.Protocol.Manage.PublishUpdateExp");
			this.add(0x2be, "Lantevan.Jallabex.Protocol.Manage.PublishUpdateGlory");
			this.add(0x2bf, "Lantevan.Jallabex.Protocol.Manage.PublishUpdateMoney");
			this.add(0x2c0, "Lantevan.Jallabex.Protocol.Manage.RefreshConfig");
			this.add(0x2c1, "Lantevan.Jallabex.Protocol.Manage.ReqForbidUserTalk");
			this.add(0x2c2, "Lantevan.Jallabex.Protocol.Manage.ReqKillUser");
			this.add(0x2c3, "Lantevan.Jallabex.Protocol.Manage.ReqPutGcmMsg");
			this.add(0x2c4, "Lantevan.Jallabex.Protocol.Manage.RequestUpdateExp");
			this.add(0x2c5, "Lantevan.Jallabex.Protocol.Manage.RequestUpdateGlory");
			this.add(710, "Lantevan.Jallabex.Protocol.Manage.RequestUpdateMoney");
			this.add(0x2c7, "Lantevan.Jallabex.Protocol.Manage.ResponseUpdateExp");
			this.add(0x2c8, "Lantevan.Jallabex.Protocol.Manage.ResponseUpdateGlory");
			this.add(0x2c9, "Lantevan.Jallabex.Protocol.Manage.ResponseUpdateMoney");
			this.add(0x2ca, "Lantevan.Jallabex.Protocol.Manage.RspForbidUserTalk");
			this.add(0x2cb, "Lantevan.Jallabex.Protocol.Manage.RspKillUser");
			this.add(0x2cc, "Lantevan.Jallabex.Protocol.Manage.UpdateBean");
			// The Race group covers 800 to 0x326, which is 806. For example, 0x322 is 802, the
			// number getIndex reports for a RacingInfo instance.
			this.add(800, "Lantevan.Jallabex.Protocol.Race.CarOperator");
			this.add(0x321, "Lantevan.Jallabex.Protocol.Race.CarReplayData");
			this.add(0x322, "Lantevan.Jallabex.Protocol.Race.RacingInfo");
			this.add(0x323, "Lantevan.Jallabex.Protocol.Race.RacingTierDetail");
			this.add(0x324, "Lantevan.Jallabex.Protocol.Race.RequestRacingInfo");
			this.add(0x325, "Lantevan.Jallabex.Protocol.Race.RequestReplay");
			this.add(0x326, "Lantevan.Jallabex.Protocol.Race.ResponseRacingInfo");
			// The RaceBasic group starts at 900 and runs in single steps through 0x404, which is
			// 1028. That makes 129 entries, more than a hundred, so its numbers pass 1000. This
			// works only because the next block starts at 1100, leaving no overlap.
			this.add(900, "Lantevan.Jallabex.Protocol.RaceBasic.Achievement");
			this.add(0x385, "Lantevan.Jallabex.Protocol.RaceBasic.AssemblyDeliverInfo");
			this.add(0x386, "Lantevan.Jallabex.Protocol.RaceBasic.AssemblyDeliverInfos");
			this.add(0x387, "Lantevan.Jallabex.Protocol.RaceBasic.CarDeliverInfo");
			this.add(0x388, "Lantevan.Jallabex.Protocol.RaceBasic.CarDeliverInfos");
			this.add(0x389, "Lantevan.Jallabex.Protocol.RaceBasic.CarDiscountProclaim");
			this.add(0x38a, "Lantevan.Jallabex.Protocol.RaceBasic.CarInfo");
			this.add(0x38b, "Lantevan.Jallabex.Protocol.RaceBasic.CarTypes");
			this.add(0x38c, "Lantevan.Jallabex.Protocol.RaceBasic.DecalDiscountProclaim");
			this.add(0x38d, "Lantevan.Jallabex.Protocol.RaceBasic.DiscountCarItem");
			this.add(910, "Lantevan.Jallabex.Protocol.RaceBasic.DiscountDecalItem");
			this.add(0x38f, "Lantevan.Jallabex.Protocol.RaceBasic.DiscountInfo");
			this.add(0x390, "Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo");
			this.add(0x391, "Lantevan.Jallabex.Protocol.RaceBasic.GiftPackageBean");
			this.add(0x392, "Lantevan.Jallabex.Protocol.RaceBasic.GiftPackages");
			this.add(0x393, "Lantevan.Jallabex.Protocol.RaceBasic.GiftProclaim");
			this.add(0x394, "Lantevan.Jallabex.Protocol.RaceBasic.GuildInfo");
			this.add(0x395, "Lantevan.Jallabex.Protocol.RaceBasic.NewCarProclaim");
			this.add(0x396, "Lantevan.Jallabex.Protocol.RaceBasic.NewDecalProclaim");
			this.add(0x397, "Lantevan.Jallabex.Protocol.RaceBasic.PayDiscountProclaim");
			this.add(920, "Lantevan.Jallabex.Protocol.RaceBasic.PrivateInform");
			this.add(0x399, "Lantevan.Jallabex.Protocol.RaceBasic.PrivateInformBean");
			this.add(0x39a, "Lantevan.Jallabex.Protocol.RaceBasic.ProclaimInfo");
			this.add(0x39b, "Lantevan.Jallabex.Protocol.RaceBasic.PublishDeleteGuild");
			this.add(0x39c, "Lantevan.Jallabex.Protocol.RaceBasic.PublishFinishTask");
			this.add(0x39d, "Lantevan.Jallabex.Protocol.RaceBasic.PublishGuildAward");
			this.add(0x39e, "Lantevan.Jallabex.Protocol.RaceBasic.PublishJoinGuild");
			this.add(0x39f, "Lantevan.Jallabex.Protocol.RaceBasic.PublishQuitGuild");
			this.add(0x3a0, "Lantevan.Jallabex.Protocol.RaceBasic.PublishUserSortAward");
			this.add(0x3a1, "Lantevan.Jallabex.Protocol.RaceBasic.PublishVIPUpdate");
			this.add(0x3a2, "Lantevan.Jallabex.Protocol.RaceBasic.RefreshDiscountInfo");
			this.add(0x3a3, "Lantevan.Jallabex.Protocol.RaceBasic.ReqCollectTaskAward");
			this.add(0x3a4, "Lantevan.Jallabex.Protocol.RaceBasic.ReqDelPrivateInform");
			this.add(0x3a5, "Lantevan.Jallabex.Protocol.RaceBasic.ReqGetDiscountInfo");
			this.add(0x3a6, "Lantevan.Jallabex.Protocol.RaceBasic.ReqGetGiftPackage");
			this.add(0x3a7, "Lantevan.Jallabex.Protocol.RaceBasic.ReqGetMaxGiftNum");
			this.add(0x3a8, "Lantevan.Jallabex.Protocol.RaceBasic.ReqGetMaxProclaimNum");
			this.add(0x3a9, "Lantevan.Jallabex.Protocol.RaceBasic.ReqGetProclaimInfos");
			this.add(0x3aa, "Lantevan.Jallabex.Protocol.RaceBasic.ReqPraiseCar");
			this.add(0x3ab, "Lantevan.Jallabex.Protocol.RaceBasic.ReqPublish");
			this.add(940, "Lantevan.Jallabex.Protocol.RaceBasic.ReqPublishPrivateInform");
			this.add(0x3ad, "Lantevan.Jallabex.Protocol.RaceBasic.ReqPurchaseVipTool");
			this.add(0x3ae, "Lantevan.Jallabex.Protocol.RaceBasic.ReqQueryTask");
			this.add(0x3af, "Lantevan.Jallabex.Protocol.RaceBasic.ReqRefreshOpps");
			this.add(0x3b0, "Lantevan.Jallabex.Protocol.RaceBasic.RequestApproveFriend");
			this.add(0x3b1, "Lantevan.Jallabex.Protocol.RaceBasic.RequestBuyCar");
			this.add(0x3b2, "Lantevan.Jallabex.Protocol.RaceBasic.RequestBuyGiftPackage");
			this.add(0x3b3, "Lantevan.Jallabex.Protocol.RaceBasic.RequestBuyPower");
			this.add(0x3b4, "Lantevan.Jallabex.Protocol.RaceBasic.RequestChangeMainCar");
			this.add(0x3b5, "Lantevan.Jallabex.Protocol.RaceBasic.RequestCollectGuildAward");
			this.add(950, "Lantevan.Jallabex.Protocol.RaceBasic.RequestCollectLoginReward");
			this.add(0x3b7, "Lantevan.Jallabex.Protocol.RaceBasic.RequestCollectUserSortAward");
			this.add(0x3b8, "Lantevan.Jallabex.Protocol.RaceBasic.RequestConfigGuild");
			this.add(0x3b9, "Lantevan.Jallabex.Protocol.RaceBasic.RequestCreateGuild");
			this.add(0x3ba, "Lantevan.Jallabex.Protocol.RaceBasic.RequestDeleteGuild");
			this.add(0x3bb, "Lantevan.Jallabex.Protocol.RaceBasic.RequestDesignCar");
			this.add(0x3bc, "Lantevan.Jallabex.Protocol.RaceBasic.RequestFitCar");
			this.add(0x3bd, "Lantevan.Jallabex.Protocol.RaceBasic.RequestFriend");
			this.add(0x3be, "Lantevan.Jallabex.Protocol.RaceBasic.RequestGetGuildRank");
			this.add(0x3bf, "Lantevan.Jallabex.Protocol.RaceBasic.RequestGetGuildWeeklyRank");
			this.add(960, "Lantevan.Jallabex.Protocol.RaceBasic.RequestGetUserRank");
			this.add(0x3c1, "Lantevan.Jallabex.Protocol.RaceBasic.RequestGetUserWeeklyRank");
			this.add(0x3c2, "Lantevan.Jallabex.Protocol.RaceBasic.RequestGuildUnknowUser");
			this.add(0x3c3, "Lantevan.Jallabex.Protocol.RaceBasic.RequestInit");
			this.add(0x3c4, "Lantevan.Jallabex.Protocol.RaceBasic.RequestJoinGuild");
			this.add(0x3c5, "Lantevan.Jallabex.Protocol.RaceBasic.RequestModifyPlate");
			this.add(0x3c6, "Lantevan.Jallabex.Protocol.RaceBasic.RequestOtherGarage");
			this.add(0x3c7, "Lantevan.Jallabex.Protocol.RaceBasic.RequestPermitJoinGuild");
			this.add(0x3c8, "Lantevan.Jallabex.Protocol.RaceBasic.RequestPickupAssembly");
			this.add(0x3c9, "Lantevan.Jallabex.Protocol.RaceBasic.RequestPickupCar");
			this.add(970, "Lantevan.Jallabex.Protocol.RaceBasic.RequestQueryGuild");
			this.add(0x3cb, "Lantevan.Jallabex.Protocol.RaceBasic.RequestQueryUser");
			this.add(0x3cc, "Lantevan.Jallabex.Protocol.RaceBasic.RequestQuitGuild");
			this.add(0x3cd, "Lantevan.Jallabex.Protocol.RaceBasic.RequestUpdateAvatar");
			this.add(0x3ce, "Lantevan.Jallabex.Protocol.RaceBasic.RequestUpdateName");
			this.add(0x3cf, "Lantevan.Jallabex.Protocol.RaceBasic.RequestUpdatePower");
			this.add(0x3d0, "Lantevan.Jallabex.Protocol.RaceBasic.RequestUpgradeCar");
			this.add(0x3d1, "Lantevan.Jallabex.Protocol.RaceBasic.RequestUploadAvatar");
			this.add(0x3d2, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseApproveFriend");
			this.add(0x3d3, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseBuyCar");
			this.add(0x3d4, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseBuyGiftPackage");
			this.add(0x3d5, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseBuyPower");
			this.add(0x3d6, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseCollectGuildAward");
			this.add(0x3d7, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseCollectLoginReward");
			this.add(0x3d8, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseCollectUserSortAward");
			this.add(0x3d9, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseDesignCar");
			this.add(0x3da, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseFriend");
			this.add(0x3db, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseGarage");
			this.add(0x3dc, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseGetGuildRank");
			this.add(0x3dd, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseGetGuildWeeklyRank");
			this.add(0x3de, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseGetUserRank");
			this.add(0x3df, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseGetUserWeeklyRank");
			this.add(0x3e0, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseGuildInfo");
			this.add(0x3e1, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseGuildUnknowUser");
			this.add(0x3e2, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseInit");
			this.add(0x3e3, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseJoinGuild");
			this.add(0x3e4, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseModifyPlate");
			this.add(0x3e5, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseOtherGarage");
			this.add(0x3e6, "Lantevan.Jallabex.Protocol.RaceBasic.ResponsePickupAssembly");
			this.add(0x3e7, "Lantevan.Jallabex.Protocol.RaceBasic.ResponsePickupCar");
			// 0x3e8 is 1000, yet this entry still belongs to RaceBasic. Group boundaries come from
			// where each block starts, not from a digit in the number, so code that guesses a
			// group from index / 100 would place this entry wrongly.
			this.add(0x3e8, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseStatus");
			this.add(0x3e9, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseUpdateAvatar");
			this.add(0x3ea, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseUpdatePower");
			this.add(0x3eb, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseUpgradeCar");
			this.add(0x3ec, "Lantevan.Jallabex.Protocol.RaceBasic.ResponseUploadAvatar");
			this.add(0x3ed, "Lantevan.Jallabex.Protocol.RaceBasic.RspCollectTaskAward");
			this.add(0x3ee, "Lantevan.Jallabex.Protocol.RaceBasic.RspDelPrivateInform");
			this.add(0x3ef, "Lantevan.Jallabex.Protocol.RaceBasic.RspGetMaxGiftNum");
			this.add(0x3f0, "Lantevan.Jallabex.Protocol.RaceBasic.RspGetMaxProclaimNum");
			this.add(0x3f1, "Lantevan.Jallabex.Protocol.RaceBasic.RspGetProclaimInfos");
			this.add(0x3f2, "Lantevan.Jallabex.Protocol.RaceBasic.RspPraiseCar");
			this.add(0x3f3, "Lantevan.Jallabex.Protocol.RaceBasic.RspPublish");
			this.add(0x3f4, "Lantevan.Jallabex.Protocol.RaceBasic.RspPublishPrivateInform");
			this.add(0x3f5, "Lantevan.Jallabex.Protocol.RaceBasic.RspPurchaseVipTool");
			this.add(0x3f6, "Lantevan.Jallabex.Protocol.RaceBasic.RspQueryTask");
			this.add(0x3f7, "Lantevan.Jallabex.Protocol.RaceBasic.RspRefreshOpps");
			this.add(0x3f8, "Lantevan.Jallabex.Protocol.RaceBasic.SimpleEliminatinInfo");
			this.add(0x3f9, "Lantevan.Jallabex.Protocol.RaceBasic.SimpleGuildInfo");
			this.add(0x3fa, "Lantevan.Jallabex.Protocol.RaceBasic.TaskDetail");
			this.add(0x3fb, "Lantevan.Jallabex.Protocol.RaceBasic.TaskInfo");
			this.add(0x3fc, "Lantevan.Jallabex.Protocol.RaceBasic.TaskVar");
			this.add(0x3fd, "Lantevan.Jallabex.Protocol.RaceBasic.TextProclaim");
			this.add(0x3fe, "Lantevan.Jallabex.Protocol.RaceBasic.TierAchievement");
			this.add(0x3ff, "Lantevan.Jallabex.Protocol.RaceBasic.UserInfo");
			this.add(0x400, "Lantevan.Jallabex.Protocol.RaceBasic.UserRankBean");
			this.add(0x401, "Lantevan.Jallabex.Protocol.RaceBasic.UserSortAward");
			this.add(0x402, "Lantevan.Jallabex.Protocol.RaceBasic.UserTaskTypeBean");
			this.add(0x403, "Lantevan.Jallabex.Protocol.RaceBasic.VIPFavour");
			this.add(0x404, "Lantevan.Jallabex.Protocol.RaceBasic.VipTaskInfo");
			// The RaceChallenge group runs from 0x44c, which is 1100, to 0x459, which is 1113.
			// Numbers 1029 through 1099, between RaceBasic's end and this start, are unregistered.
			this.add(0x44c, "Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeDetail");
			this.add(0x44d, "Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeIDList");
			this.add(0x44e, "Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeTimeList");
			this.add(0x44f, "Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeUser");
			this.add(0x450, "Lantevan.Jallabex.Protocol.RaceChallenge.RemoveChallengeHistory");
			this.add(0x451, "Lantevan.Jallabex.Protocol.RaceChallenge.ReqChallengeList");
			this.add(0x452, "Lantevan.Jallabex.Protocol.RaceChallenge.ReqGiveUpChallenge");
			this.add(0x453, "Lantevan.Jallabex.Protocol.RaceChallenge.ReqNewChallenge");
			this.add(0x454, "Lantevan.Jallabex.Protocol.RaceChallenge.ReqRefuseChallenge");
			this.add(0x455, "Lantevan.Jallabex.Protocol.RaceChallenge.RspChallengeList");
			this.add(0x456, "Lantevan.Jallabex.Protocol.RaceChallenge.RspNewChallenge");
			this.add(0x457, "Lantevan.Jallabex.Protocol.RaceChallenge.SimpleChallegeBean");
			this.add(0x458, "Lantevan.Jallabex.Protocol.RaceChallenge.SubmitChallengeResult");
			this.add(0x459, "Lantevan.Jallabex.Protocol.RaceChallenge.UserIdList");
			// The RaceElimination group runs from 0x4b0, which is 1200, to 0x4bf, which is 1215.
			// That is sixteen consecutive numbers.
			this.add(0x4b0, "Lantevan.Jallabex.Protocol.RaceElimination.EliminationRacingDetail");
			this.add(0x4b1, "Lantevan.Jallabex.Protocol.RaceElimination.EliminationRacingMatcher");
			this.add(0x4b2, "Lantevan.Jallabex.Protocol.RaceElimination.EliminationRacingUser");
			this.add(0x4b3, "Lantevan.Jallabex.Protocol.RaceElimination.EliminationRank");
			this.add(0x4b4, "Lantevan.Jallabex.Protocol.RaceElimination.PublishJoinEliminationRacing");
			this.add(0x4b5, "Lantevan.Jallabex.Protocol.RaceElimination.PublishSubmitEliminationResult");
			this.add(0x4b6, "Lantevan.Jallabex.Protocol.RaceElimination.ReplayMap");
			this.add(0x4b7, "Lantevan.Jallabex.Protocol.RaceElimination.ReqStartElimination");
			this.add(0x4b8, "Lantevan.Jallabex.Protocol.RaceElimination.RequestCollectRacingAward");
			this.add(0x4b9, "Lantevan.Jallabex.Protocol.RaceElimination.RequestExitRacing");
			this.add(0x4ba, "Lantevan.Jallabex.Protocol.RaceElimination.RequestJoinRacing");
			this.add(0x4bb, "Lantevan.Jallabex.Protocol.RaceElimination.RequestSubmitEliminationResult");
			this.add(0x4bc, "Lantevan.Jallabex.Protocol.RaceElimination.ResponseCollectRacingAward");
			this.add(0x4bd, "Lantevan.Jallabex.Protocol.RaceElimination.ResponseJoinElimination");
			this.add(0x4be, "Lantevan.Jallabex.Protocol.RaceElimination.ResponseSubmitEliminationResult");
			this.add(0x4bf, "Lantevan.Jallabex.Protocol.RaceElimination.RspStartElimination");
			// The RaceManualElimination group has three numbers: 0x514 is 1300, 0x515 is 1301 and
			// 0x516 is 1302.
			this.add(0x514, "Lantevan.Jallabex.Protocol.RaceManualElimination.RequestElimanationDelete");
			this.add(0x515, "Lantevan.Jallabex.Protocol.RaceManualElimination.RequestElimanationFillAI");
			this.add(0x516, "Lantevan.Jallabex.Protocol.RaceManualElimination.RequestElimanationRound");
			// The RaceRandom group runs from 0x578, which is 1400, to 0x57e, which is 1406.
			this.add(0x578, "Lantevan.Jallabex.Protocol.RaceRandom.RandomAIData");
			this.add(0x579, "Lantevan.Jallabex.Protocol.RaceRandom.RandomNPC");
			this.add(0x57a, "Lantevan.Jallabex.Protocol.RaceRandom.ReqInitRandomRace");
			this.add(0x57b, "Lantevan.Jallabex.Protocol.RaceRandom.ReqStartRandomRace");
			this.add(0x57c, "Lantevan.Jallabex.Protocol.RaceRandom.ReqSubmitRandomRace");
			this.add(0x57d, "Lantevan.Jallabex.Protocol.RaceRandom.RspInitRandomRace");
			this.add(0x57e, "Lantevan.Jallabex.Protocol.RaceRandom.RspSubmitRandomRace");
			// The RaceRank group runs from 0x5dc, which is 1500, to 0x5e8, which is 1512.
			this.add(0x5dc, "Lantevan.Jallabex.Protocol.RaceRank.PublishRankDown");
			this.add(0x5dd, "Lantevan.Jallabex.Protocol.RaceRank.PublishRankEnd");
			this.add(0x5de, "Lantevan.Jallabex.Protocol.RaceRank.RankBean");
			this.add(0x5df, "Lantevan.Jallabex.Protocol.RaceRank.RankBeanSameTime");
			this.add(0x5e0, "Lantevan.Jallabex.Protocol.RaceRank.RankRacingDetail");
			this.add(0x5e1, "Lantevan.Jallabex.Protocol.RaceRank.ReqJoinRank");
			this.add(0x5e2, "Lantevan.Jallabex.Protocol.RaceRank.ReqRankList");
			this.add(0x5e3, "Lantevan.Jallabex.Protocol.RaceRank.ReqStartRank");
			this.add(0x5e4, "Lantevan.Jallabex.Protocol.RaceRank.ReqSubmitRankResult");
			this.add(0x5e5, "Lantevan.Jallabex.Protocol.RaceRank.RspJoinRank");
			this.add(0x5e6, "Lantevan.Jallabex.Protocol.RaceRank.RspRankList");
			this.add(0x5e7, "Lantevan.Jallabex.Protocol.RaceRank.RspStartRank");
			this.add(0x5e8, "Lantevan.Jallabex.Protocol.RaceRank.RspSubmitRankResult");
			// The RaceTraining group runs from 0x640, which is 1600, to 0x647, which is 1607.
			this.add(0x640, "Lantevan.Jallabex.Protocol.RaceTraining.RequestStartTraining");
			this.add(0x641, "Lantevan.Jallabex.Protocol.RaceTraining.RequestTraining");
			this.add(0x642, "Lantevan.Jallabex.Protocol.RaceTraining.ResponseNextTrainignLevel");
			this.add(0x643, "Lantevan.Jallabex.Protocol.RaceTraining.ResponseNextTrainingRace");
			this.add(0x644, "Lantevan.Jallabex.Protocol.RaceTraining.TrainingLevel");
			this.add(0x645, "Lantevan.Jallabex.Protocol.RaceTraining.TrainingNPC");
			this.add(0x646, "Lantevan.Jallabex.Protocol.RaceTraining.TrainingPerformance");
			this.add(0x647, "Lantevan.Jallabex.Protocol.RaceTraining.TrainingRaceDetail");
			// The UniqueCode group runs from 0x6a4, which is 1700, to 0x6a8, which is 1704. These
			// are the highest numbers registered, far below the short maximum of 32767, so the
			// cast in add's parameter never truncates.
			this.add(0x6a4, "Lantevan.Jallabex.Protocol.UniqueCode.ReqGetUniqueCode");
			this.add(0x6a5, "Lantevan.Jallabex.Protocol.UniqueCode.ReqUseUniqueCode");
			this.add(0x6a6, "Lantevan.Jallabex.Protocol.UniqueCode.RspGetUniqueCode");
			this.add(0x6a7, "Lantevan.Jallabex.Protocol.UniqueCode.RspUserUniqueCode");
			this.add(0x6a8, "Lantevan.Jallabex.Protocol.UniqueCode.VersionCompensate");
		}

		/// <summary>
		/// Takes the number first and the name second, but stores them reversed, with the name as
		/// the key. getIndex starts from an object's type name, so the dictionary has to be keyed
		/// that way. A repeated name throws here during construction.
		/// </summary>
		private void add(short index, string typeName)
		{
			this.typeIndices.Add(typeName, index);
		}

		/// <summary>
		/// Numbers an outgoing message by its exact runtime type and returns -1 when the type is
		/// not registered. create has no case for -1, so passing that value on yields null. An
		/// instance of a class derived from a registered one reports the derived name and therefore
		/// also gets -1.
		/// </summary>
		public short getIndex(TBase message)
		{
			string str;
			// Type.ToString gives the namespace-qualified name, which is the form the keys take.
			// For a RacingInfo instance this is Lantevan.Jallabex.Protocol.Race.RacingInfo. A
			// class nested inside another class shows up with a plus sign between the outer and
			// inner names, so it would not match a dotted key. A null message throws
			// NullReferenceException here.
			str = message.GetType().ToString();
			// The (short) cast makes both branches of the conditional the same short type. Trace:
			// for a RacingInfo instance the key is present and the result is 0x322, which is 802.
			// For an unregistered type ContainsKey is false and the result is -1.
			return (!this.typeIndices.ContainsKey(str)) ? (short)-1 : this.typeIndices[str];
		}

		/// <summary>
		/// Encodes only the message's own fields, using the Thrift compact protocol. The returned
		/// array does not contain the number from getIndex, so a caller that later uses create has
		/// to carry that number alongside the bytes. A null message throws at the Write call.
		/// </summary>
		public byte[] serialize(TBase message)
		{
			MemoryStream stream;
			TCompactProtocol protocol;
			stream = new MemoryStream();
			// The same stream is given to the transport as both input and output. Write uses only
			// the output side, so the bytes accumulate in the stream.
			protocol = new TCompactProtocol(new TStreamTransport(stream, stream));
			message.Write(protocol);
			// ToArray copies the whole content of the MemoryStream whatever its current Position,
			// so no rewind is needed after writing. Each call returns a new array that is sized to
			// the bytes written.
			return stream.ToArray();
		}

		/// <summary>
		/// Rebuilds a message from a number and its compact-encoded bytes. The number selects the
		/// class, and the bytes are read into a new instance of it. The parameter is int while
		/// getIndex returns short, so a short value passes in unchanged. Any number without a case,
		/// including negatives and values above 1704, returns null.
		/// </summary>
		public TBase create(int index, byte[] data)
		{
			TBase base2;
			MemoryStream stream;
			TCompactProtocol protocol;
			base2 = null;
			// The stream is built before the switch, so a null data argument makes the
			// MemoryStream constructor throw ArgumentNullException even when the index is unknown.
			// A non-null array starts at position 0, so Read begins at its first byte.
			stream = new MemoryStream(data);
			// The protocol and transport are created on every call, whether or not a class is
			// found. When the index has no case they are simply never used.
			protocol = new TCompactProtocol(new TStreamTransport(stream, stream));
			// Each case number here has to equal the number registered for the same class in the
			// constructor. Otherwise an object numbered by getIndex and rebuilt here comes back as
			// another class or as null.
			switch (index)
			{
			// Client cases 1 and 2 mirror the two Client entries in the constructor.
			case 1:
				// global:: makes the name resolve from the root namespace rather than from inside
				// com.lantevan.messages. A nested namespace or type that shares a segment name
				// therefore cannot capture the reference.
				base2 = new global::Lantevan.JallaBex.Protocol.Client.FriendChatCache();
				break;

			case 2:
				base2 = new global::Lantevan.JallaBex.Protocol.Client.TutorialCustomData();
				break;

			// Cloudfile cases 100 through 0x6a (106). They are written in the same mix of decimal
			// and hex as the constructor entries.
			case 100:
				base2 = new global::Lantevan.Jallabex.Protocol.Cloudfile.AvatarFileInfoMapper();
				break;

			case 0x65:
				base2 = new global::Lantevan.Jallabex.Protocol.Cloudfile.CloudFile();
				break;

			case 0x66:
				base2 = new global::Lantevan.Jallabex.Protocol.Cloudfile.DeleteFile();
				break;

			case 0x67:
				base2 = new global::Lantevan.Jallabex.Protocol.Cloudfile.RequestFile();
				break;

			case 0x68:
				base2 = new global::Lantevan.Jallabex.Protocol.Cloudfile.RequestSubmitFile();
				break;

			case 0x69:
				base2 = new global::Lantevan.Jallabex.Protocol.Cloudfile.ResponseSubmitFile();
				break;

			case 0x6a:
				base2 = new global::Lantevan.Jallabex.Protocol.Cloudfile.RspDeleteFile();
				break;

			// Common cases 200 through 230. A casing mistake in these new expressions fails at
			// compile time, because the type must exist. The same mistake in the constructor's
			// strings compiles and only shows up at run time.
			case 200:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.CustomProperty();
				break;

			case 0xc9:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.IAPItem();
				break;

			case 0xca:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.IMMessage();
				break;

			case 0xcb:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.IMUser();
				break;

			case 0xcc:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.LeagueAward();
				break;

			case 0xcd:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.LvUpResult();
				break;

			case 0xce:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.PublishAccountFill();
				break;

			case 0xcf:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.PurchaseTokenInfo();
				break;

			case 0xd0:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.PVPAward();
				break;

			case 0xd1:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.PVPExp();
				break;

			case 210:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.RefreshIAPItems();
				break;

			case 0xd3:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.ReqAwardAction();
				break;

			case 0xd4:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.ReqCompleteOfferwall();
				break;

			case 0xd5:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.ReqCustomProperty();
				break;

			case 0xd6:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.ReqRegGcmCode();
				break;

			case 0xd7:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.ReqRSToken();
				break;

			case 0xd8:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.RequestAssetVersion();
				break;

			case 0xd9:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.RequestRegMsg();
				break;

			case 0xda:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.RequestThirdPartyIAP();
				break;

			case 0xdb:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.RequestUnRegTopicMsg();
				break;

			case 220:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.RequestVerifyIAP();
				break;

			case 0xdd:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.ResendRequest();
				break;

			case 0xde:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.ResponseVerifyIAP();
				break;

			case 0xdf:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.RspAwardAction();
				break;

			case 0xe0:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.RspCompleteOfferwall();
				break;

			case 0xe1:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.RspCustomProperty();
				break;

			case 0xe2:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.RspRefreshIAPItems();
				break;

			case 0xe3:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.RspToken();
				break;

			case 0xe4:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.ToolCnt();
				break;

			case 0xe5:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.VerifyPara();
				break;

			case 230:
				base2 = new global::Lantevan.JallaBex.Protocol.Common.VerifyResult();
				break;

			// Config cases 300 through 0x130 (304).
			case 300:
				base2 = new global::Lantevan.Jallabex.Protocol.Config.AssemblyConfig();
				break;

			case 0x12d:
				base2 = new global::Lantevan.Jallabex.Protocol.Config.CarConfig();
				break;

			case 0x12e:
				base2 = new global::Lantevan.Jallabex.Protocol.Config.ColorInfo();
				break;

			case 0x12f:
				base2 = new global::Lantevan.Jallabex.Protocol.Config.DecalInfo();
				break;

			case 0x130:
				base2 = new global::Lantevan.Jallabex.Protocol.Config.StageConfig();
				break;

			// Error cases 0x190 (400) and 0x191 (401). A number between 305 and 399 skips past
			// these to the default branch.
			case 0x190:
				base2 = new global::Lantevan.Jallabex.Protocol.Error.ServerError();
				break;

			case 0x191:
				base2 = new global::Lantevan.Jallabex.Protocol.Error.ServerWarning();
				break;

			// GameData cases 500 through 0x1fc (508).
			case 500:
				base2 = new global::Lantevan.Jallabex.Protocol.GameData.Award();
				break;

			case 0x1f5:
				base2 = new global::Lantevan.Jallabex.Protocol.GameData.AwardCar();
				break;

			case 0x1f6:
				base2 = new global::Lantevan.Jallabex.Protocol.GameData.PvpDollorData();
				break;

			case 0x1f7:
				base2 = new global::Lantevan.Jallabex.Protocol.GameData.ServerGameData();
				break;

			case 0x1f8:
				base2 = new global::Lantevan.Jallabex.Protocol.GameData.SpreadData();
				break;

			case 0x1f9:
				base2 = new global::Lantevan.Jallabex.Protocol.GameData.ToolInfo();
				break;

			case 0x1fa:
				base2 = new global::Lantevan.Jallabex.Protocol.GameData.UpgradeCoinPair();
				break;

			case 0x1fb:
				base2 = new global::Lantevan.Jallabex.Protocol.GameData.UpgradeMaster();
				break;

			case 0x1fc:
				base2 = new global::Lantevan.Jallabex.Protocol.GameData.VipToolInfo();
				break;

			// Logon cases 600 through 0x25e (606). They name the lowercase jallabex.protocol
			// namespace, matching the strings registered for 600 through 606.
			case 600:
				base2 = new global::Lantevan.jallabex.protocol.Logon.BindDetail();
				break;

			case 0x259:
				base2 = new global::Lantevan.jallabex.protocol.Logon.BindRequest();
				break;

			case 0x25a:
				base2 = new global::Lantevan.jallabex.protocol.Logon.BindResponse();
				break;

			case 0x25b:
				base2 = new global::Lantevan.jallabex.protocol.Logon.LogonRequest();
				break;

			case 0x25c:
				base2 = new global::Lantevan.jallabex.protocol.Logon.LogonResponse();
				break;

			case 0x25d:
				base2 = new global::Lantevan.jallabex.protocol.Logon.UnbindRequest();
				break;

			case 0x25e:
				base2 = new global::Lantevan.jallabex.protocol.Logon.UnbindResponse();
				break;

			// Manage cases 700 through 0x2cc (716).
			case 700:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.MoneyUpdateWhenLogon();
				break;

			case 0x2bd:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.PublishUpdateExp();
				break;

			case 0x2be:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.PublishUpdateGlory();
				break;

			case 0x2bf:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.PublishUpdateMoney();
				break;

			case 0x2c0:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.RefreshConfig();
				break;

			case 0x2c1:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.ReqForbidUserTalk();
				break;

			case 0x2c2:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.ReqKillUser();
				break;

			case 0x2c3:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.ReqPutGcmMsg();
				break;

			case 0x2c4:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.RequestUpdateExp();
				break;

			case 0x2c5:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.RequestUpdateGlory();
				break;

			case 710:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.RequestUpdateMoney();
				break;

			case 0x2c7:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.ResponseUpdateExp();
				break;

			case 0x2c8:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.ResponseUpdateGlory();
				break;

			case 0x2c9:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.ResponseUpdateMoney();
				break;

			case 0x2ca:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.RspForbidUserTalk();
				break;

			case 0x2cb:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.RspKillUser();
				break;

			case 0x2cc:
				base2 = new global::Lantevan.Jallabex.Protocol.Manage.UpdateBean();
				break;

			// Race cases 800 through 0x326 (806). Round trip: getIndex on a RacingInfo gives 802,
			// which is 0x322, and case 0x322 below builds a new RacingInfo for Read to fill.
			case 800:
				base2 = new global::Lantevan.Jallabex.Protocol.Race.CarOperator();
				break;

			case 0x321:
				base2 = new global::Lantevan.Jallabex.Protocol.Race.CarReplayData();
				break;

			case 0x322:
				base2 = new global::Lantevan.Jallabex.Protocol.Race.RacingInfo();
				break;

			case 0x323:
				base2 = new global::Lantevan.Jallabex.Protocol.Race.RacingTierDetail();
				break;

			case 0x324:
				base2 = new global::Lantevan.Jallabex.Protocol.Race.RequestRacingInfo();
				break;

			case 0x325:
				base2 = new global::Lantevan.Jallabex.Protocol.Race.RequestReplay();
				break;

			case 0x326:
				base2 = new global::Lantevan.Jallabex.Protocol.Race.ResponseRacingInfo();
				break;

			// RaceBasic cases 900 through 0x404 (1028), the longest run in the switch, matching
			// the constructor's largest block.
			case 900:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.Achievement();
				break;

			case 0x385:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.AssemblyDeliverInfo();
				break;

			case 0x386:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.AssemblyDeliverInfos();
				break;

			case 0x387:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.CarDeliverInfo();
				break;

			case 0x388:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.CarDeliverInfos();
				break;

			case 0x389:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.CarDiscountProclaim();
				break;

			case 0x38a:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.CarInfo();
				break;

			case 0x38b:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.CarTypes();
				break;

			case 0x38c:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.DecalDiscountProclaim();
				break;

			case 0x38d:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.DiscountCarItem();
				break;

			case 910:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.DiscountDecalItem();
				break;

			case 0x38f:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.DiscountInfo();
				break;

			case 0x390:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo();
				break;

			case 0x391:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.GiftPackageBean();
				break;

			case 0x392:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.GiftPackages();
				break;

			case 0x393:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.GiftProclaim();
				break;

			case 0x394:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.GuildInfo();
				break;

			case 0x395:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.NewCarProclaim();
				break;

			case 0x396:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.NewDecalProclaim();
				break;

			case 0x397:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.PayDiscountProclaim();
				break;

			case 920:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.PrivateInform();
				break;

			case 0x399:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.PrivateInformBean();
				break;

			case 0x39a:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ProclaimInfo();
				break;

			case 0x39b:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.PublishDeleteGuild();
				break;

			case 0x39c:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.PublishFinishTask();
				break;

			case 0x39d:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.PublishGuildAward();
				break;

			case 0x39e:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.PublishJoinGuild();
				break;

			case 0x39f:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.PublishQuitGuild();
				break;

			case 0x3a0:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.PublishUserSortAward();
				break;

			case 0x3a1:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.PublishVIPUpdate();
				break;

			case 0x3a2:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RefreshDiscountInfo();
				break;

			case 0x3a3:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ReqCollectTaskAward();
				break;

			case 0x3a4:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ReqDelPrivateInform();
				break;

			case 0x3a5:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ReqGetDiscountInfo();
				break;

			case 0x3a6:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ReqGetGiftPackage();
				break;

			case 0x3a7:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ReqGetMaxGiftNum();
				break;

			case 0x3a8:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ReqGetMaxProclaimNum();
				break;

			case 0x3a9:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ReqGetProclaimInfos();
				break;

			case 0x3aa:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ReqPraiseCar();
				break;

			case 0x3ab:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ReqPublish();
				break;

			case 940:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ReqPublishPrivateInform();
				break;

			case 0x3ad:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ReqPurchaseVipTool();
				break;

			case 0x3ae:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ReqQueryTask();
				break;

			case 0x3af:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ReqRefreshOpps();
				break;

			case 0x3b0:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestApproveFriend();
				break;

			case 0x3b1:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestBuyCar();
				break;

			case 0x3b2:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestBuyGiftPackage();
				break;

			case 0x3b3:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestBuyPower();
				break;

			case 0x3b4:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestChangeMainCar();
				break;

			case 0x3b5:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestCollectGuildAward();
				break;

			case 950:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestCollectLoginReward();
				break;

			case 0x3b7:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestCollectUserSortAward();
				break;

			case 0x3b8:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestConfigGuild();
				break;

			case 0x3b9:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestCreateGuild();
				break;

			case 0x3ba:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestDeleteGuild();
				break;

			case 0x3bb:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestDesignCar();
				break;

			case 0x3bc:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestFitCar();
				break;

			case 0x3bd:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestFriend();
				break;

			case 0x3be:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestGetGuildRank();
				break;

			case 0x3bf:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestGetGuildWeeklyRank();
				break;

			case 960:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestGetUserRank();
				break;

			case 0x3c1:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestGetUserWeeklyRank();
				break;

			case 0x3c2:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestGuildUnknowUser();
				break;

			case 0x3c3:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestInit();
				break;

			case 0x3c4:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestJoinGuild();
				break;

			case 0x3c5:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestModifyPlate();
				break;

			case 0x3c6:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestOtherGarage();
				break;

			case 0x3c7:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestPermitJoinGuild();
				break;

			case 0x3c8:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestPickupAssembly();
				break;

			case 0x3c9:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestPickupCar();
				break;

			case 970:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestQueryGuild();
				break;

			case 0x3cb:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestQueryUser();
				break;

			case 0x3cc:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestQuitGuild();
				break;

			case 0x3cd:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestUpdateAvatar();
				break;

			case 0x3ce:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestUpdateName();
				break;

			case 0x3cf:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestUpdatePower();
				break;

			case 0x3d0:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestUpgradeCar();
				break;

			case 0x3d1:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RequestUploadAvatar();
				break;

			case 0x3d2:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseApproveFriend();
				break;

			case 0x3d3:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseBuyCar();
				break;

			case 0x3d4:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseBuyGiftPackage();
				break;

			case 0x3d5:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseBuyPower();
				break;

			case 0x3d6:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseCollectGuildAward();
				break;

			case 0x3d7:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseCollectLoginReward();
				break;

			case 0x3d8:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseCollectUserSortAward();
				break;

			case 0x3d9:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseDesignCar();
				break;

			case 0x3da:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseFriend();
				break;

			case 0x3db:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseGarage();
				break;

			case 0x3dc:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseGetGuildRank();
				break;

			case 0x3dd:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseGetGuildWeeklyRank();
				break;

			case 0x3de:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseGetUserRank();
				break;

			case 0x3df:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseGetUserWeeklyRank();
				break;

			case 0x3e0:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseGuildInfo();
				break;

			case 0x3e1:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseGuildUnknowUser();
				break;

			case 0x3e2:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseInit();
				break;

			case 0x3e3:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseJoinGuild();
				break;

			case 0x3e4:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseModifyPlate();
				break;

			case 0x3e5:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseOtherGarage();
				break;

			case 0x3e6:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponsePickupAssembly();
				break;

			case 0x3e7:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponsePickupCar();
				break;

			// 0x3e8 is 1000 and still builds a RaceBasic class. The block continues up to 1028, so
			// moving it would collide only if another group were numbered below 1100.
			case 0x3e8:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseStatus();
				break;

			case 0x3e9:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseUpdateAvatar();
				break;

			case 0x3ea:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseUpdatePower();
				break;

			case 0x3eb:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseUpgradeCar();
				break;

			case 0x3ec:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.ResponseUploadAvatar();
				break;

			case 0x3ed:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RspCollectTaskAward();
				break;

			case 0x3ee:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RspDelPrivateInform();
				break;

			case 0x3ef:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RspGetMaxGiftNum();
				break;

			case 0x3f0:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RspGetMaxProclaimNum();
				break;

			case 0x3f1:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RspGetProclaimInfos();
				break;

			case 0x3f2:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RspPraiseCar();
				break;

			case 0x3f3:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RspPublish();
				break;

			case 0x3f4:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RspPublishPrivateInform();
				break;

			case 0x3f5:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RspPurchaseVipTool();
				break;

			case 0x3f6:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RspQueryTask();
				break;

			case 0x3f7:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.RspRefreshOpps();
				break;

			case 0x3f8:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.SimpleEliminatinInfo();
				break;

			case 0x3f9:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.SimpleGuildInfo();
				break;

			case 0x3fa:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.TaskDetail();
				break;

			case 0x3fb:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.TaskInfo();
				break;

			case 0x3fc:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.TaskVar();
				break;

			case 0x3fd:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.TextProclaim();
				break;

			case 0x3fe:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.TierAchievement();
				break;

			case 0x3ff:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.UserInfo();
				break;

			case 0x400:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.UserRankBean();
				break;

			case 0x401:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.UserSortAward();
				break;

			case 0x402:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.UserTaskTypeBean();
				break;

			case 0x403:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.VIPFavour();
				break;

			case 0x404:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceBasic.VipTaskInfo();
				break;

			// RaceChallenge cases 0x44c (1100) through 0x459 (1113).
			case 0x44c:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeDetail();
				break;

			case 0x44d:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeIDList();
				break;

			case 0x44e:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeTimeList();
				break;

			case 0x44f:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeUser();
				break;

			case 0x450:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceChallenge.RemoveChallengeHistory();
				break;

			case 0x451:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceChallenge.ReqChallengeList();
				break;

			case 0x452:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceChallenge.ReqGiveUpChallenge();
				break;

			case 0x453:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceChallenge.ReqNewChallenge();
				break;

			case 0x454:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceChallenge.ReqRefuseChallenge();
				break;

			case 0x455:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceChallenge.RspChallengeList();
				break;

			case 0x456:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceChallenge.RspNewChallenge();
				break;

			case 0x457:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceChallenge.SimpleChallegeBean();
				break;

			case 0x458:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceChallenge.SubmitChallengeResult();
				break;

			case 0x459:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceChallenge.UserIdList();
				break;

			// RaceElimination cases 0x4b0 (1200) through 0x4bf (1215).
			case 0x4b0:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceElimination.EliminationRacingDetail();
				break;

			case 0x4b1:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceElimination.EliminationRacingMatcher();
				break;

			case 0x4b2:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceElimination.EliminationRacingUser();
				break;

			case 0x4b3:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceElimination.EliminationRank();
				break;

			case 0x4b4:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceElimination.PublishJoinEliminationRacing();
				break;

			case 0x4b5:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceElimination.PublishSubmitEliminationResult();
				break;

			case 0x4b6:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceElimination.ReplayMap();
				break;

			case 0x4b7:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceElimination.ReqStartElimination();
				break;

			case 0x4b8:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceElimination.RequestCollectRacingAward();
				break;

			case 0x4b9:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceElimination.RequestExitRacing();
				break;

			case 0x4ba:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceElimination.RequestJoinRacing();
				break;

			case 0x4bb:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceElimination.RequestSubmitEliminationResult();
				break;

			case 0x4bc:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceElimination.ResponseCollectRacingAward();
				break;

			case 0x4bd:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceElimination.ResponseJoinElimination();
				break;

			case 0x4be:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceElimination.ResponseSubmitEliminationResult();
				break;

			case 0x4bf:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceElimination.RspStartElimination();
				break;

			// RaceManualElimination cases 0x514 (1300) through 0x516 (1302).
			case 0x514:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceManualElimination.RequestElimanationDelete();
				break;

			case 0x515:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceManualElimination.RequestElimanationFillAI();
				break;

			case 0x516:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceManualElimination.RequestElimanationRound();
				break;

			// RaceRandom cases 0x578 (1400) through 0x57e (1406).
			case 0x578:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRandom.RandomAIData();
				break;

			case 0x579:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRandom.RandomNPC();
				break;

			case 0x57a:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRandom.ReqInitRandomRace();
				break;

			case 0x57b:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRandom.ReqStartRandomRace();
				break;

			case 0x57c:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRandom.ReqSubmitRandomRace();
				break;

			case 0x57d:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRandom.RspInitRandomRace();
				break;

			case 0x57e:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRandom.RspSubmitRandomRace();
				break;

			// RaceRank cases 0x5dc (1500) through 0x5e8 (1512).
			case 0x5dc:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRank.PublishRankDown();
				break;

			case 0x5dd:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRank.PublishRankEnd();
				break;

			case 0x5de:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRank.RankBean();
				break;

			case 0x5df:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRank.RankBeanSameTime();
				break;

			case 0x5e0:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRank.RankRacingDetail();
				break;

			case 0x5e1:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRank.ReqJoinRank();
				break;

			case 0x5e2:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRank.ReqRankList();
				break;

			case 0x5e3:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRank.ReqStartRank();
				break;

			case 0x5e4:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRank.ReqSubmitRankResult();
				break;

			case 0x5e5:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRank.RspJoinRank();
				break;

			case 0x5e6:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRank.RspRankList();
				break;

			case 0x5e7:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRank.RspStartRank();
				break;

			case 0x5e8:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceRank.RspSubmitRankResult();
				break;

			// RaceTraining cases 0x640 (1600) through 0x647 (1607).
			case 0x640:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceTraining.RequestStartTraining();
				break;

			case 0x641:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceTraining.RequestTraining();
				break;

			case 0x642:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceTraining.ResponseNextTrainignLevel();
				break;

			case 0x643:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceTraining.ResponseNextTrainingRace();
				break;

			case 0x644:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceTraining.TrainingLevel();
				break;

			case 0x645:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceTraining.TrainingNPC();
				break;

			case 0x646:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceTraining.TrainingPerformance();
				break;

			case 0x647:
				base2 = new global::Lantevan.Jallabex.Protocol.RaceTraining.TrainingRaceDetail();
				break;

			// UniqueCode cases 0x6a4 (1700) through 0x6a8 (1704), the highest numbers the switch
			// recognises.
			case 0x6a4:
				base2 = new global::Lantevan.Jallabex.Protocol.UniqueCode.ReqGetUniqueCode();
				break;

			case 0x6a5:
				base2 = new global::Lantevan.Jallabex.Protocol.UniqueCode.ReqUseUniqueCode();
				break;

			case 0x6a6:
				base2 = new global::Lantevan.Jallabex.Protocol.UniqueCode.RspGetUniqueCode();
				break;

			case 0x6a7:
				base2 = new global::Lantevan.Jallabex.Protocol.UniqueCode.RspUserUniqueCode();
				break;

			case 0x6a8:
				base2 = new global::Lantevan.Jallabex.Protocol.UniqueCode.VersionCompensate();
				break;

			// Reached by -1 from getIndex, by 0, by gaps between blocks such as 3 to 99 or 1029 to
			// 1099, and by anything past 1704. base2 was already null, so this assignment leaves
			// it unchanged.
			default:
				base2 = null;
				break;
			}
			// For an unknown number the bytes are never read, so their content makes no difference
			// and the method returns null without throwing.
			if (base2 != null)
			{
				// Read fills the new instance from the compact bytes. Any exception it raises on
				// short or malformed input is not caught here and reaches the caller. The method
				// does not check whether every byte of data was consumed.
				base2.Read(protocol);
			}
			// The result is typed only as TBase, so a caller has to cast it to the concrete class
			// it expects for that number.
			return base2;
		}
	}
}
