/*
 * Routes Thrift messages to typed handlers. dispatch asks an injected IGameMessageFactory for an
 * integer index of the incoming TBase, looks that index up in one switch, casts the message to the
 * concrete type listed for that case, and calls the onMessage overload for that type with the
 * caller's ctx unchanged. Every onMessage overload is public, virtual and empty, so the class
 * alone accepts messages and does nothing; behaviour comes from subclasses that override the
 * overloads they need. The factory is the only shared state and is assigned only by the
 * constructor. Indexes absent from the switch are ignored without error.
 */
namespace com.lantevan.messages{
	using Thrift;
	using Thrift.Protocol;
	using Thrift.Transport;
	using BrariRio.ClientAPI;
	using Lantevan.JallaBex.Protocol.Client;
	using Lantevan.Jallabex.Protocol.Cloudfile;
	using Lantevan.JallaBex.Protocol.Common;
	using Lantevan.Jallabex.Protocol.Config;
	using Lantevan.Jallabex.Protocol.Error;
	using Lantevan.Jallabex.Protocol.GameData;
	using Lantevan.jallabex.protocol.Logon;
	using Lantevan.Jallabex.Protocol.Manage;
	using Lantevan.Jallabex.Protocol.Race;
	using Lantevan.Jallabex.Protocol.RaceBasic;
	using Lantevan.Jallabex.Protocol.RaceChallenge;
	using Lantevan.Jallabex.Protocol.RaceElimination;
	using Lantevan.Jallabex.Protocol.RaceManualElimination;
	using Lantevan.Jallabex.Protocol.RaceRandom;
	using Lantevan.Jallabex.Protocol.RaceRank;
	using Lantevan.Jallabex.Protocol.RaceTraining;
	using Lantevan.Jallabex.Protocol.UniqueCode;
	
	/// <summary>
	/// Base dispatcher implementing IGameMessageCracker. An instance of this class itself drops
	/// every message after the cast, since no overload here has a body. A subclass overrides only
	/// the message types it handles and inherits the no-op default for the rest. Adding a new case
	/// and overload here therefore leaves existing subclasses compiling and behaving as before.
	/// </summary>
	public class MessageCracker : IGameMessageCracker
	{
		/// <summary>
		/// Source of the numeric index that drives the switch in dispatch. It is assigned only in
		/// the constructor. If it is null, the first dispatch call throws NullReferenceException at
		/// getIndex, before any case is reached. The numbers it returns must agree with the case
		/// labels below, because the cracker has no other way to tell message types apart.
		/// </summary>
		IGameMessageFactory _factory;
		
		/// <summary>
		/// Stores the factory without checking it, so a null argument is accepted here and fails
		/// only later, at the first dispatch. Nothing in this class replaces the factory
		/// afterwards, so one factory serves the cracker for its whole lifetime.
		/// </summary>
		public MessageCracker(IGameMessageFactory gameMessageFactory)
		{
			_factory = gameMessageFactory;
		}
		
		/// <summary>
		/// Entry point for incoming messages. Its result is a call into one onMessage overload, or
		/// no call at all when the index is unknown. The handler runs synchronously on the caller's
		/// thread before dispatch returns. Anything an override throws propagates straight out of
		/// dispatch to its caller. dispatch itself is not virtual, so subclasses change behaviour
		/// through the onMessage overloads rather than by overriding this method.
		/// </summary>
		public void dispatch(TBase tmessage, object ctx)
		{
			// The index, not the runtime type, decides which case runs; the object is never tested
			// with is or GetType here. For example, if the factory returns 603 for a message,
			// control goes to the LogonRequest case whether or not the object is a LogonRequest.
			// The cast there then decides whether dispatch succeeds or throws.
			int messageIndex = _factory.getIndex(tmessage);
			// There is no default section. An index outside the listed labels, such as 0, a
			// negative number, or a gap like 3, 107 or 231, matches nothing, and dispatch returns
			// silently without calling a handler or reporting the miss. In C# the locals declared
			// in all case sections share the scope of this switch block, which is why every case
			// uses a distinct variable name; reusing a name in a new case does not compile.
			switch(messageIndex)
			{
			// Cases 1 and 2 form the only group below 100. From 100 onward, each group's labels
			// start at a multiple of one hundred and count up by one without gaps until the group
			// ends.
			case 1:
				// The explicit cast both checks and narrows the message. If the object is not a
				// FriendChatCache or a type derived from it, an InvalidCastException is thrown
				// here and no handler runs. The narrowed static type is what lets the compiler
				// pick the FriendChatCache overload; passing tmessage as TBase would not compile,
				// because no onMessage overload takes TBase. Every case below follows the same
				// pattern.
				FriendChatCache friendchatcache = (FriendChatCache)(tmessage);
				// Overload resolution happens at compile time on the local's static type, but the
				// call is virtual, so a subclass override runs in place of the empty body further
				// down. ctx is handed on untouched; this class never reads it.
				onMessage(friendchatcache, ctx);
				// C# does not allow a non-empty case section to fall into the next one, so every
				// section ends in break. Removing a break causes a compile error, not a silent
				// fall-through into the next handler.
				break;
			case 2:
				TutorialCustomData tutorialcustomdata = (TutorialCustomData)(tmessage);
				onMessage(tutorialcustomdata, ctx);
				break;
			// Group 100 to 106, seven cases. A message indexed here reaches its overload only
			// through this cast. Labels 107 to 199 are unused, so those indexes drop through the
			// switch.
			case 100:
				AvatarFileInfoMapper avatarfileinfomapper = (AvatarFileInfoMapper)(tmessage);
				onMessage(avatarfileinfomapper, ctx);
				break;
			case 101:
				CloudFile cloudfile = (CloudFile)(tmessage);
				onMessage(cloudfile, ctx);
				break;
			case 102:
				DeleteFile deletefile = (DeleteFile)(tmessage);
				onMessage(deletefile, ctx);
				break;
			case 103:
				RequestFile requestfile = (RequestFile)(tmessage);
				onMessage(requestfile, ctx);
				break;
			case 104:
				RequestSubmitFile requestsubmitfile = (RequestSubmitFile)(tmessage);
				onMessage(requestsubmitfile, ctx);
				break;
			case 105:
				ResponseSubmitFile responsesubmitfile = (ResponseSubmitFile)(tmessage);
				onMessage(responsesubmitfile, ctx);
				break;
			case 106:
				RspDeleteFile rspdeletefile = (RspDeleteFile)(tmessage);
				onMessage(rspdeletefile, ctx);
				break;
			// Group 200 to 230, thirty-one cases. Keep the label, the cast type and the overload
			// type in step when editing any line here. If only the cast type is changed, to a
			// class that does not match what the factory numbers as, say, 214, every such message
			// throws at the cast.
			case 200:
				CustomProperty customproperty = (CustomProperty)(tmessage);
				onMessage(customproperty, ctx);
				break;
			case 201:
				IAPItem iapitem = (IAPItem)(tmessage);
				onMessage(iapitem, ctx);
				break;
			case 202:
				IMMessage immessage = (IMMessage)(tmessage);
				onMessage(immessage, ctx);
				break;
			case 203:
				IMUser imuser = (IMUser)(tmessage);
				onMessage(imuser, ctx);
				break;
			case 204:
				LeagueAward leagueaward = (LeagueAward)(tmessage);
				onMessage(leagueaward, ctx);
				break;
			case 205:
				LvUpResult lvupresult = (LvUpResult)(tmessage);
				onMessage(lvupresult, ctx);
				break;
			case 206:
				PublishAccountFill publishaccountfill = (PublishAccountFill)(tmessage);
				onMessage(publishaccountfill, ctx);
				break;
			case 207:
				PurchaseTokenInfo purchasetokeninfo = (PurchaseTokenInfo)(tmessage);
				onMessage(purchasetokeninfo, ctx);
				break;
			case 208:
				PVPAward pvpaward = (PVPAward)(tmessage);
				onMessage(pvpaward, ctx);
				break;
			case 209:
				PVPExp pvpexp = (PVPExp)(tmessage);
				onMessage(pvpexp, ctx);
				break;
			case 210:
				RefreshIAPItems refreshiapitems = (RefreshIAPItems)(tmessage);
				onMessage(refreshiapitems, ctx);
				break;
			case 211:
				ReqAwardAction reqawardaction = (ReqAwardAction)(tmessage);
				onMessage(reqawardaction, ctx);
				break;
			case 212:
				ReqCompleteOfferwall reqcompleteofferwall = (ReqCompleteOfferwall)(tmessage);
				onMessage(reqcompleteofferwall, ctx);
				break;
			case 213:
				ReqCustomProperty reqcustomproperty = (ReqCustomProperty)(tmessage);
				onMessage(reqcustomproperty, ctx);
				break;
			case 214:
				ReqRegGcmCode reqreggcmcode = (ReqRegGcmCode)(tmessage);
				onMessage(reqreggcmcode, ctx);
				break;
			case 215:
				ReqRSToken reqrstoken = (ReqRSToken)(tmessage);
				onMessage(reqrstoken, ctx);
				break;
			case 216:
				RequestAssetVersion requestassetversion = (RequestAssetVersion)(tmessage);
				onMessage(requestassetversion, ctx);
				break;
			case 217:
				RequestRegMsg requestregmsg = (RequestRegMsg)(tmessage);
				onMessage(requestregmsg, ctx);
				break;
			case 218:
				RequestThirdPartyIAP requestthirdpartyiap = (RequestThirdPartyIAP)(tmessage);
				onMessage(requestthirdpartyiap, ctx);
				break;
			case 219:
				RequestUnRegTopicMsg requestunregtopicmsg = (RequestUnRegTopicMsg)(tmessage);
				onMessage(requestunregtopicmsg, ctx);
				break;
			case 220:
				RequestVerifyIAP requestverifyiap = (RequestVerifyIAP)(tmessage);
				onMessage(requestverifyiap, ctx);
				break;
			case 221:
				ResendRequest resendrequest = (ResendRequest)(tmessage);
				onMessage(resendrequest, ctx);
				break;
			case 222:
				ResponseVerifyIAP responseverifyiap = (ResponseVerifyIAP)(tmessage);
				onMessage(responseverifyiap, ctx);
				break;
			case 223:
				RspAwardAction rspawardaction = (RspAwardAction)(tmessage);
				onMessage(rspawardaction, ctx);
				break;
			case 224:
				RspCompleteOfferwall rspcompleteofferwall = (RspCompleteOfferwall)(tmessage);
				onMessage(rspcompleteofferwall, ctx);
				break;
			case 225:
				RspCustomProperty rspcustomproperty = (RspCustomProperty)(tmessage);
				onMessage(rspcustomproperty, ctx);
				break;
			case 226:
				RspRefreshIAPItems rsprefreshiapitems = (RspRefreshIAPItems)(tmessage);
				onMessage(rsprefreshiapitems, ctx);
				break;
			case 227:
				RspToken rsptoken = (RspToken)(tmessage);
				onMessage(rsptoken, ctx);
				break;
			case 228:
				ToolCnt toolcnt = (ToolCnt)(tmessage);
				onMessage(toolcnt, ctx);
				break;
			case 229:
				VerifyPara verifypara = (VerifyPara)(tmessage);
				onMessage(verifypara, ctx);
				break;
			case 230:
				VerifyResult verifyresult = (VerifyResult)(tmessage);
				onMessage(verifyresult, ctx);
				break;
			// Group 300 to 304, five cases. Like every group, it ends in a gap: 305 to 399 reach
			// no case.
			case 300:
				AssemblyConfig assemblyconfig = (AssemblyConfig)(tmessage);
				onMessage(assemblyconfig, ctx);
				break;
			case 301:
				CarConfig carconfig = (CarConfig)(tmessage);
				onMessage(carconfig, ctx);
				break;
			case 302:
				ColorInfo colorinfo = (ColorInfo)(tmessage);
				onMessage(colorinfo, ctx);
				break;
			case 303:
				DecalInfo decalinfo = (DecalInfo)(tmessage);
				onMessage(decalinfo, ctx);
				break;
			case 304:
				StageConfig stageconfig = (StageConfig)(tmessage);
				onMessage(stageconfig, ctx);
				break;
			// Worked path for this pair. For a ServerError that the factory numbers 400, getIndex
			// yields 400, the switch jumps here, the cast succeeds, and the ServerError overload
			// runs with the same ctx. If the factory returned 401 for that same object instead,
			// the cast to ServerWarning at case 401 would throw InvalidCastException before any
			// handler ran.
			case 400:
				ServerError servererror = (ServerError)(tmessage);
				onMessage(servererror, ctx);
				break;
			case 401:
				ServerWarning serverwarning = (ServerWarning)(tmessage);
				onMessage(serverwarning, ctx);
				break;
			// Group 500 to 508, nine cases. Each local exists only to carry the narrowed type into
			// the call, so renaming one has no effect outside its section, as long as the new name
			// is unique within the switch.
			case 500:
				Award award = (Award)(tmessage);
				onMessage(award, ctx);
				break;
			case 501:
				AwardCar awardcar = (AwardCar)(tmessage);
				onMessage(awardcar, ctx);
				break;
			case 502:
				PvpDollorData pvpdollordata = (PvpDollorData)(tmessage);
				onMessage(pvpdollordata, ctx);
				break;
			case 503:
				ServerGameData servergamedata = (ServerGameData)(tmessage);
				onMessage(servergamedata, ctx);
				break;
			case 504:
				SpreadData spreaddata = (SpreadData)(tmessage);
				onMessage(spreaddata, ctx);
				break;
			case 505:
				ToolInfo toolinfo = (ToolInfo)(tmessage);
				onMessage(toolinfo, ctx);
				break;
			case 506:
				UpgradeCoinPair upgradecoinpair = (UpgradeCoinPair)(tmessage);
				onMessage(upgradecoinpair, ctx);
				break;
			case 507:
				UpgradeMaster upgrademaster = (UpgradeMaster)(tmessage);
				onMessage(upgrademaster, ctx);
				break;
			case 508:
				VipToolInfo viptoolinfo = (VipToolInfo)(tmessage);
				onMessage(viptoolinfo, ctx);
				break;
			// Group 600 to 606 holds request and response types side by side, for example
			// BindRequest at 601 and BindResponse at 602. dispatch treats them alike, so which of
			// them arrive depends only on what the caller passes in.
			case 600:
				BindDetail binddetail = (BindDetail)(tmessage);
				onMessage(binddetail, ctx);
				break;
			case 601:
				BindRequest bindrequest = (BindRequest)(tmessage);
				onMessage(bindrequest, ctx);
				break;
			case 602:
				BindResponse bindresponse = (BindResponse)(tmessage);
				onMessage(bindresponse, ctx);
				break;
			case 603:
				LogonRequest logonrequest = (LogonRequest)(tmessage);
				onMessage(logonrequest, ctx);
				break;
			case 604:
				LogonResponse logonresponse = (LogonResponse)(tmessage);
				onMessage(logonresponse, ctx);
				break;
			case 605:
				UnbindRequest unbindrequest = (UnbindRequest)(tmessage);
				onMessage(unbindrequest, ctx);
				break;
			case 606:
				UnbindResponse unbindresponse = (UnbindResponse)(tmessage);
				onMessage(unbindresponse, ctx);
				break;
			// Group 700 to 716, seventeen cases. C# picks a section by its label, not its
			// position, so moving a case elsewhere in the switch changes nothing. Two sections
			// with the same label do not compile, though, so a new type cannot reuse a number
			// already listed.
			case 700:
				MoneyUpdateWhenLogon moneyupdatewhenlogon = (MoneyUpdateWhenLogon)(tmessage);
				onMessage(moneyupdatewhenlogon, ctx);
				break;
			case 701:
				PublishUpdateExp publishupdateexp = (PublishUpdateExp)(tmessage);
				onMessage(publishupdateexp, ctx);
				break;
			case 702:
				PublishUpdateGlory publishupdateglory = (PublishUpdateGlory)(tmessage);
				onMessage(publishupdateglory, ctx);
				break;
			case 703:
				PublishUpdateMoney publishupdatemoney = (PublishUpdateMoney)(tmessage);
				onMessage(publishupdatemoney, ctx);
				break;
			case 704:
				RefreshConfig refreshconfig = (RefreshConfig)(tmessage);
				onMessage(refreshconfig, ctx);
				break;
			case 705:
				ReqForbidUserTalk reqforbidusertalk = (ReqForbidUserTalk)(tmessage);
				onMessage(reqforbidusertalk, ctx);
				break;
			case 706:
				ReqKillUser reqkilluser = (ReqKillUser)(tmessage);
				onMessage(reqkilluser, ctx);
				break;
			case 707:
				ReqPutGcmMsg reqputgcmmsg = (ReqPutGcmMsg)(tmessage);
				onMessage(reqputgcmmsg, ctx);
				break;
			case 708:
				RequestUpdateExp requestupdateexp = (RequestUpdateExp)(tmessage);
				onMessage(requestupdateexp, ctx);
				break;
			case 709:
				RequestUpdateGlory requestupdateglory = (RequestUpdateGlory)(tmessage);
				onMessage(requestupdateglory, ctx);
				break;
			case 710:
				RequestUpdateMoney requestupdatemoney = (RequestUpdateMoney)(tmessage);
				onMessage(requestupdatemoney, ctx);
				break;
			case 711:
				ResponseUpdateExp responseupdateexp = (ResponseUpdateExp)(tmessage);
				onMessage(responseupdateexp, ctx);
				break;
			case 712:
				ResponseUpdateGlory responseupdateglory = (ResponseUpdateGlory)(tmessage);
				onMessage(responseupdateglory, ctx);
				break;
			case 713:
				ResponseUpdateMoney responseupdatemoney = (ResponseUpdateMoney)(tmessage);
				onMessage(responseupdatemoney, ctx);
				break;
			case 714:
				RspForbidUserTalk rspforbidusertalk = (RspForbidUserTalk)(tmessage);
				onMessage(rspforbidusertalk, ctx);
				break;
			case 715:
				RspKillUser rspkilluser = (RspKillUser)(tmessage);
				onMessage(rspkilluser, ctx);
				break;
			case 716:
				UpdateBean updatebean = (UpdateBean)(tmessage);
				onMessage(updatebean, ctx);
				break;
			// Group 800 to 806, seven cases. Each dispatch is independent, and the cracker keeps
			// no record of earlier messages. Any ordering between, for example, RequestRacingInfo
			// at 804 and ResponseRacingInfo at 806 is left to the caller and the overriding
			// subclass.
			case 800:
				CarOperator caroperator = (CarOperator)(tmessage);
				onMessage(caroperator, ctx);
				break;
			case 801:
				CarReplayData carreplaydata = (CarReplayData)(tmessage);
				onMessage(carreplaydata, ctx);
				break;
			case 802:
				RacingInfo racinginfo = (RacingInfo)(tmessage);
				onMessage(racinginfo, ctx);
				break;
			case 803:
				RacingTierDetail racingtierdetail = (RacingTierDetail)(tmessage);
				onMessage(racingtierdetail, ctx);
				break;
			case 804:
				RequestRacingInfo requestracinginfo = (RequestRacingInfo)(tmessage);
				onMessage(requestracinginfo, ctx);
				break;
			case 805:
				RequestReplay requestreplay = (RequestReplay)(tmessage);
				onMessage(requestreplay, ctx);
				break;
			case 806:
				ResponseRacingInfo responseracinginfo = (ResponseRacingInfo)(tmessage);
				onMessage(responseracinginfo, ctx);
				break;
			// The group starting at 900 does not stop at 999. Its labels continue without a break
			// through 1000 to 1028, so the next group begins at 1100 rather than 1000.
			case 900:
				Achievement achievement = (Achievement)(tmessage);
				onMessage(achievement, ctx);
				break;
			case 901:
				AssemblyDeliverInfo assemblydeliverinfo = (AssemblyDeliverInfo)(tmessage);
				onMessage(assemblydeliverinfo, ctx);
				break;
			case 902:
				AssemblyDeliverInfos assemblydeliverinfos = (AssemblyDeliverInfos)(tmessage);
				onMessage(assemblydeliverinfos, ctx);
				break;
			case 903:
				CarDeliverInfo cardeliverinfo = (CarDeliverInfo)(tmessage);
				onMessage(cardeliverinfo, ctx);
				break;
			case 904:
				CarDeliverInfos cardeliverinfos = (CarDeliverInfos)(tmessage);
				onMessage(cardeliverinfos, ctx);
				break;
			case 905:
				CarDiscountProclaim cardiscountproclaim = (CarDiscountProclaim)(tmessage);
				onMessage(cardiscountproclaim, ctx);
				break;
			case 906:
				CarInfo carinfo = (CarInfo)(tmessage);
				onMessage(carinfo, ctx);
				break;
			case 907:
				CarTypes cartypes = (CarTypes)(tmessage);
				onMessage(cartypes, ctx);
				break;
			case 908:
				DecalDiscountProclaim decaldiscountproclaim = (DecalDiscountProclaim)(tmessage);
				onMessage(decaldiscountproclaim, ctx);
				break;
			case 909:
				DiscountCarItem discountcaritem = (DiscountCarItem)(tmessage);
				onMessage(discountcaritem, ctx);
				break;
			case 910:
				DiscountDecalItem discountdecalitem = (DiscountDecalItem)(tmessage);
				onMessage(discountdecalitem, ctx);
				break;
			case 911:
				DiscountInfo discountinfo = (DiscountInfo)(tmessage);
				onMessage(discountinfo, ctx);
				break;
			case 912:
				FriendInfo friendinfo = (FriendInfo)(tmessage);
				onMessage(friendinfo, ctx);
				break;
			case 913:
				GiftPackageBean giftpackagebean = (GiftPackageBean)(tmessage);
				onMessage(giftpackagebean, ctx);
				break;
			case 914:
				GiftPackages giftpackages = (GiftPackages)(tmessage);
				onMessage(giftpackages, ctx);
				break;
			case 915:
				GiftProclaim giftproclaim = (GiftProclaim)(tmessage);
				onMessage(giftproclaim, ctx);
				break;
			case 916:
				GuildInfo guildinfo = (GuildInfo)(tmessage);
				onMessage(guildinfo, ctx);
				break;
			case 917:
				NewCarProclaim newcarproclaim = (NewCarProclaim)(tmessage);
				onMessage(newcarproclaim, ctx);
				break;
			case 918:
				NewDecalProclaim newdecalproclaim = (NewDecalProclaim)(tmessage);
				onMessage(newdecalproclaim, ctx);
				break;
			case 919:
				PayDiscountProclaim paydiscountproclaim = (PayDiscountProclaim)(tmessage);
				onMessage(paydiscountproclaim, ctx);
				break;
			case 920:
				PrivateInform privateinform = (PrivateInform)(tmessage);
				onMessage(privateinform, ctx);
				break;
			case 921:
				PrivateInformBean privateinformbean = (PrivateInformBean)(tmessage);
				onMessage(privateinformbean, ctx);
				break;
			case 922:
				ProclaimInfo proclaiminfo = (ProclaimInfo)(tmessage);
				onMessage(proclaiminfo, ctx);
				break;
			case 923:
				PublishDeleteGuild publishdeleteguild = (PublishDeleteGuild)(tmessage);
				onMessage(publishdeleteguild, ctx);
				break;
			case 924:
				PublishFinishTask publishfinishtask = (PublishFinishTask)(tmessage);
				onMessage(publishfinishtask, ctx);
				break;
			case 925:
				PublishGuildAward publishguildaward = (PublishGuildAward)(tmessage);
				onMessage(publishguildaward, ctx);
				break;
			case 926:
				PublishJoinGuild publishjoinguild = (PublishJoinGuild)(tmessage);
				onMessage(publishjoinguild, ctx);
				break;
			case 927:
				PublishQuitGuild publishquitguild = (PublishQuitGuild)(tmessage);
				onMessage(publishquitguild, ctx);
				break;
			case 928:
				PublishUserSortAward publishusersortaward = (PublishUserSortAward)(tmessage);
				onMessage(publishusersortaward, ctx);
				break;
			case 929:
				PublishVIPUpdate publishvipupdate = (PublishVIPUpdate)(tmessage);
				onMessage(publishvipupdate, ctx);
				break;
			case 930:
				RefreshDiscountInfo refreshdiscountinfo = (RefreshDiscountInfo)(tmessage);
				onMessage(refreshdiscountinfo, ctx);
				break;
			case 931:
				ReqCollectTaskAward reqcollecttaskaward = (ReqCollectTaskAward)(tmessage);
				onMessage(reqcollecttaskaward, ctx);
				break;
			case 932:
				ReqDelPrivateInform reqdelprivateinform = (ReqDelPrivateInform)(tmessage);
				onMessage(reqdelprivateinform, ctx);
				break;
			case 933:
				ReqGetDiscountInfo reqgetdiscountinfo = (ReqGetDiscountInfo)(tmessage);
				onMessage(reqgetdiscountinfo, ctx);
				break;
			case 934:
				ReqGetGiftPackage reqgetgiftpackage = (ReqGetGiftPackage)(tmessage);
				onMessage(reqgetgiftpackage, ctx);
				break;
			case 935:
				ReqGetMaxGiftNum reqgetmaxgiftnum = (ReqGetMaxGiftNum)(tmessage);
				onMessage(reqgetmaxgiftnum, ctx);
				break;
			case 936:
				ReqGetMaxProclaimNum reqgetmaxproclaimnum = (ReqGetMaxProclaimNum)(tmessage);
				onMessage(reqgetmaxproclaimnum, ctx);
				break;
			case 937:
				ReqGetProclaimInfos reqgetproclaiminfos = (ReqGetProclaimInfos)(tmessage);
				onMessage(reqgetproclaiminfos, ctx);
				break;
			case 938:
				ReqPraiseCar reqpraisecar = (ReqPraiseCar)(tmessage);
				onMessage(reqpraisecar, ctx);
				break;
			case 939:
				ReqPublish reqpublish = (ReqPublish)(tmessage);
				onMessage(reqpublish, ctx);
				break;
			case 940:
				ReqPublishPrivateInform reqpublishprivateinform = (ReqPublishPrivateInform)(tmessage);
				onMessage(reqpublishprivateinform, ctx);
				break;
			case 941:
				ReqPurchaseVipTool reqpurchasevliptool = (ReqPurchaseVipTool)(tmessage);
				onMessage(reqpurchasevliptool, ctx);
				break;
			case 942:
				ReqQueryTask reqquerytask = (ReqQueryTask)(tmessage);
				onMessage(reqquerytask, ctx);
				break;
			case 943:
				ReqRefreshOpps reqrefreshopps = (ReqRefreshOpps)(tmessage);
				onMessage(reqrefreshopps, ctx);
				break;
			case 944:
				RequestApproveFriend requestapprovefriend = (RequestApproveFriend)(tmessage);
				onMessage(requestapprovefriend, ctx);
				break;
			case 945:
				RequestBuyCar requestbuycar = (RequestBuyCar)(tmessage);
				onMessage(requestbuycar, ctx);
				break;
			case 946:
				RequestBuyGiftPackage requestbuygiftpackage = (RequestBuyGiftPackage)(tmessage);
				onMessage(requestbuygiftpackage, ctx);
				break;
			case 947:
				RequestBuyPower requestbuypower = (RequestBuyPower)(tmessage);
				onMessage(requestbuypower, ctx);
				break;
			case 948:
				RequestChangeMainCar requestchangemaincar = (RequestChangeMainCar)(tmessage);
				onMessage(requestchangemaincar, ctx);
				break;
			case 949:
				RequestCollectGuildAward requestcollectguildaward = (RequestCollectGuildAward)(tmessage);
				onMessage(requestcollectguildaward, ctx);
				break;
			case 950:
				RequestCollectLoginReward requestcollectloginreward = (RequestCollectLoginReward)(tmessage);
				onMessage(requestcollectloginreward, ctx);
				break;
			case 951:
				RequestCollectUserSortAward requestcollectusersortaward = (RequestCollectUserSortAward)(tmessage);
				onMessage(requestcollectusersortaward, ctx);
				break;
			case 952:
				RequestConfigGuild requestconfigguild = (RequestConfigGuild)(tmessage);
				onMessage(requestconfigguild, ctx);
				break;
			case 953:
				RequestCreateGuild requestcreateguild = (RequestCreateGuild)(tmessage);
				onMessage(requestcreateguild, ctx);
				break;
			case 954:
				RequestDeleteGuild requestdeleteguild = (RequestDeleteGuild)(tmessage);
				onMessage(requestdeleteguild, ctx);
				break;
			case 955:
				RequestDesignCar requestdesigncar = (RequestDesignCar)(tmessage);
				onMessage(requestdesigncar, ctx);
				break;
			case 956:
				RequestFitCar requestfitcar = (RequestFitCar)(tmessage);
				onMessage(requestfitcar, ctx);
				break;
			case 957:
				RequestFriend requestfriend = (RequestFriend)(tmessage);
				onMessage(requestfriend, ctx);
				break;
			case 958:
				RequestGetGuildRank requestgetguildrank = (RequestGetGuildRank)(tmessage);
				onMessage(requestgetguildrank, ctx);
				break;
			case 959:
				RequestGetGuildWeeklyRank requestgetguildweeklyrank = (RequestGetGuildWeeklyRank)(tmessage);
				onMessage(requestgetguildweeklyrank, ctx);
				break;
			case 960:
				RequestGetUserRank requestgetuserrank = (RequestGetUserRank)(tmessage);
				onMessage(requestgetuserrank, ctx);
				break;
			case 961:
				RequestGetUserWeeklyRank requestgetuserweeklyrank = (RequestGetUserWeeklyRank)(tmessage);
				onMessage(requestgetuserweeklyrank, ctx);
				break;
			case 962:
				RequestGuildUnknowUser requestguildunknowuser = (RequestGuildUnknowUser)(tmessage);
				onMessage(requestguildunknowuser, ctx);
				break;
			case 963:
				RequestInit requestinit = (RequestInit)(tmessage);
				onMessage(requestinit, ctx);
				break;
			case 964:
				RequestJoinGuild requestjoinguild = (RequestJoinGuild)(tmessage);
				onMessage(requestjoinguild, ctx);
				break;
			case 965:
				RequestModifyPlate requestmodifyplate = (RequestModifyPlate)(tmessage);
				onMessage(requestmodifyplate, ctx);
				break;
			case 966:
				RequestOtherGarage requestothergarage = (RequestOtherGarage)(tmessage);
				onMessage(requestothergarage, ctx);
				break;
			case 967:
				RequestPermitJoinGuild requestpermitjoinguild = (RequestPermitJoinGuild)(tmessage);
				onMessage(requestpermitjoinguild, ctx);
				break;
			case 968:
				RequestPickupAssembly requestpickupassembly = (RequestPickupAssembly)(tmessage);
				onMessage(requestpickupassembly, ctx);
				break;
			case 969:
				RequestPickupCar requestpickupcar = (RequestPickupCar)(tmessage);
				onMessage(requestpickupcar, ctx);
				break;
			case 970:
				RequestQueryGuild requestqueryguild = (RequestQueryGuild)(tmessage);
				onMessage(requestqueryguild, ctx);
				break;
			case 971:
				RequestQueryUser requestqueryuser = (RequestQueryUser)(tmessage);
				onMessage(requestqueryuser, ctx);
				break;
			case 972:
				RequestQuitGuild requestquitguild = (RequestQuitGuild)(tmessage);
				onMessage(requestquitguild, ctx);
				break;
			case 973:
				RequestUpdateAvatar requestupdateavatar = (RequestUpdateAvatar)(tmessage);
				onMessage(requestupdateavatar, ctx);
				break;
			case 974:
				RequestUpdateName requestupdatename = (RequestUpdateName)(tmessage);
				onMessage(requestupdatename, ctx);
				break;
			case 975:
				RequestUpdatePower requestupdatepower = (RequestUpdatePower)(tmessage);
				onMessage(requestupdatepower, ctx);
				break;
			case 976:
				RequestUpgradeCar requestupgradecar = (RequestUpgradeCar)(tmessage);
				onMessage(requestupgradecar, ctx);
				break;
			case 977:
				RequestUploadAvatar requestuploadavatar = (RequestUploadAvatar)(tmessage);
				onMessage(requestuploadavatar, ctx);
				break;
			case 978:
				ResponseApproveFriend responseapprovefriend = (ResponseApproveFriend)(tmessage);
				onMessage(responseapprovefriend, ctx);
				break;
			case 979:
				ResponseBuyCar responsebuycar = (ResponseBuyCar)(tmessage);
				onMessage(responsebuycar, ctx);
				break;
			case 980:
				ResponseBuyGiftPackage responsebuygiftpackage = (ResponseBuyGiftPackage)(tmessage);
				onMessage(responsebuygiftpackage, ctx);
				break;
			case 981:
				ResponseBuyPower responsebuypower = (ResponseBuyPower)(tmessage);
				onMessage(responsebuypower, ctx);
				break;
			case 982:
				ResponseCollectGuildAward responsecollectguildaward = (ResponseCollectGuildAward)(tmessage);
				onMessage(responsecollectguildaward, ctx);
				break;
			case 983:
				ResponseCollectLoginReward responsecollectloginreward = (ResponseCollectLoginReward)(tmessage);
				onMessage(responsecollectloginreward, ctx);
				break;
			case 984:
				ResponseCollectUserSortAward responsecollectusersortaward = (ResponseCollectUserSortAward)(tmessage);
				onMessage(responsecollectusersortaward, ctx);
				break;
			case 985:
				ResponseDesignCar responsedesigncar = (ResponseDesignCar)(tmessage);
				onMessage(responsedesigncar, ctx);
				break;
			case 986:
				ResponseFriend responsefriend = (ResponseFriend)(tmessage);
				onMessage(responsefriend, ctx);
				break;
			case 987:
				ResponseGarage responsegarage = (ResponseGarage)(tmessage);
				onMessage(responsegarage, ctx);
				break;
			case 988:
				ResponseGetGuildRank responsegetguildrank = (ResponseGetGuildRank)(tmessage);
				onMessage(responsegetguildrank, ctx);
				break;
			case 989:
				ResponseGetGuildWeeklyRank responsegetguildweeklyrank = (ResponseGetGuildWeeklyRank)(tmessage);
				onMessage(responsegetguildweeklyrank, ctx);
				break;
			case 990:
				ResponseGetUserRank responsegetuserrank = (ResponseGetUserRank)(tmessage);
				onMessage(responsegetuserrank, ctx);
				break;
			case 991:
				ResponseGetUserWeeklyRank responsegetuserweeklyrank = (ResponseGetUserWeeklyRank)(tmessage);
				onMessage(responsegetuserweeklyrank, ctx);
				break;
			case 992:
				ResponseGuildInfo responseguildinfo = (ResponseGuildInfo)(tmessage);
				onMessage(responseguildinfo, ctx);
				break;
			case 993:
				ResponseGuildUnknowUser responseguildunknowuser = (ResponseGuildUnknowUser)(tmessage);
				onMessage(responseguildunknowuser, ctx);
				break;
			case 994:
				ResponseInit responseinit = (ResponseInit)(tmessage);
				onMessage(responseinit, ctx);
				break;
			case 995:
				ResponseJoinGuild responsejoinguild = (ResponseJoinGuild)(tmessage);
				onMessage(responsejoinguild, ctx);
				break;
			case 996:
				ResponseModifyPlate responsemodifyplate = (ResponseModifyPlate)(tmessage);
				onMessage(responsemodifyplate, ctx);
				break;
			case 997:
				ResponseOtherGarage responseothergarage = (ResponseOtherGarage)(tmessage);
				onMessage(responseothergarage, ctx);
				break;
			case 998:
				ResponsePickupAssembly responsepickupassembly = (ResponsePickupAssembly)(tmessage);
				onMessage(responsepickupassembly, ctx);
				break;
			case 999:
				ResponsePickupCar responsepickupcar = (ResponsePickupCar)(tmessage);
				onMessage(responsepickupcar, ctx);
				break;
			// This is not a group boundary. ResponseStatus at 1000 follows ResponsePickupCar at
			// 999 in the same run, which ends at 1028 with VipTaskInfo.
			case 1000:
				ResponseStatus responsestatus = (ResponseStatus)(tmessage);
				onMessage(responsestatus, ctx);
				break;
			case 1001:
				ResponseUpdateAvatar responseupdateavatar = (ResponseUpdateAvatar)(tmessage);
				onMessage(responseupdateavatar, ctx);
				break;
			case 1002:
				ResponseUpdatePower responseupdatepower = (ResponseUpdatePower)(tmessage);
				onMessage(responseupdatepower, ctx);
				break;
			case 1003:
				ResponseUpgradeCar responseupgradecar = (ResponseUpgradeCar)(tmessage);
				onMessage(responseupgradecar, ctx);
				break;
			case 1004:
				ResponseUploadAvatar responseuploadavatar = (ResponseUploadAvatar)(tmessage);
				onMessage(responseuploadavatar, ctx);
				break;
			case 1005:
				RspCollectTaskAward rspcollecttaskaward = (RspCollectTaskAward)(tmessage);
				onMessage(rspcollecttaskaward, ctx);
				break;
			case 1006:
				RspDelPrivateInform rspdelprivateinform = (RspDelPrivateInform)(tmessage);
				onMessage(rspdelprivateinform, ctx);
				break;
			case 1007:
				RspGetMaxGiftNum rspgetmaxgiftnum = (RspGetMaxGiftNum)(tmessage);
				onMessage(rspgetmaxgiftnum, ctx);
				break;
			case 1008:
				RspGetMaxProclaimNum rspgetmaxproclaimnum = (RspGetMaxProclaimNum)(tmessage);
				onMessage(rspgetmaxproclaimnum, ctx);
				break;
			case 1009:
				RspGetProclaimInfos rspgetproclaiminfos = (RspGetProclaimInfos)(tmessage);
				onMessage(rspgetproclaiminfos, ctx);
				break;
			case 1010:
				RspPraiseCar rsppraisecar = (RspPraiseCar)(tmessage);
				onMessage(rsppraisecar, ctx);
				break;
			case 1011:
				RspPublish rsppublish = (RspPublish)(tmessage);
				onMessage(rsppublish, ctx);
				break;
			case 1012:
				RspPublishPrivateInform rsppublishprivateinform = (RspPublishPrivateInform)(tmessage);
				onMessage(rsppublishprivateinform, ctx);
				break;
			case 1013:
				RspPurchaseVipTool rsppurchasevliptool = (RspPurchaseVipTool)(tmessage);
				onMessage(rsppurchasevliptool, ctx);
				break;
			case 1014:
				RspQueryTask rspquerytask = (RspQueryTask)(tmessage);
				onMessage(rspquerytask, ctx);
				break;
			case 1015:
				RspRefreshOpps rsprefreshopps = (RspRefreshOpps)(tmessage);
				onMessage(rsprefreshopps, ctx);
				break;
			case 1016:
				SimpleEliminatinInfo simpleeliminatininfo = (SimpleEliminatinInfo)(tmessage);
				onMessage(simpleeliminatininfo, ctx);
				break;
			case 1017:
				SimpleGuildInfo simpleguildinfo = (SimpleGuildInfo)(tmessage);
				onMessage(simpleguildinfo, ctx);
				break;
			case 1018:
				TaskDetail taskdetail = (TaskDetail)(tmessage);
				onMessage(taskdetail, ctx);
				break;
			case 1019:
				TaskInfo taskinfo = (TaskInfo)(tmessage);
				onMessage(taskinfo, ctx);
				break;
			case 1020:
				TaskVar taskvar = (TaskVar)(tmessage);
				onMessage(taskvar, ctx);
				break;
			case 1021:
				TextProclaim textproclaim = (TextProclaim)(tmessage);
				onMessage(textproclaim, ctx);
				break;
			case 1022:
				TierAchievement tierachievement = (TierAchievement)(tmessage);
				onMessage(tierachievement, ctx);
				break;
			case 1023:
				UserInfo userinfo = (UserInfo)(tmessage);
				onMessage(userinfo, ctx);
				break;
			case 1024:
				UserRankBean userrankbean = (UserRankBean)(tmessage);
				onMessage(userrankbean, ctx);
				break;
			case 1025:
				UserSortAward usersortaward = (UserSortAward)(tmessage);
				onMessage(usersortaward, ctx);
				break;
			case 1026:
				UserTaskTypeBean usertasktypebean = (UserTaskTypeBean)(tmessage);
				onMessage(usertasktypebean, ctx);
				break;
			case 1027:
				VIPFavour vipfavour = (VIPFavour)(tmessage);
				onMessage(vipfavour, ctx);
				break;
			case 1028:
				VipTaskInfo viptaskinfo = (VipTaskInfo)(tmessage);
				onMessage(viptaskinfo, ctx);
				break;
			// Group 1100 to 1113, fourteen cases. Labels 1029 through 1099 lie between the end of
			// the 900 run and this group, and match no case.
			case 1100:
				ChallengeDetail challengedetail = (ChallengeDetail)(tmessage);
				onMessage(challengedetail, ctx);
				break;
			case 1101:
				ChallengeIDList challengeidlist = (ChallengeIDList)(tmessage);
				onMessage(challengeidlist, ctx);
				break;
			case 1102:
				ChallengeTimeList challengetimelist = (ChallengeTimeList)(tmessage);
				onMessage(challengetimelist, ctx);
				break;
			case 1103:
				ChallengeUser challengeuser = (ChallengeUser)(tmessage);
				onMessage(challengeuser, ctx);
				break;
			case 1104:
				RemoveChallengeHistory removechallengehistory = (RemoveChallengeHistory)(tmessage);
				onMessage(removechallengehistory, ctx);
				break;
			case 1105:
				ReqChallengeList reqchallengelist = (ReqChallengeList)(tmessage);
				onMessage(reqchallengelist, ctx);
				break;
			case 1106:
				ReqGiveUpChallenge reqgiveupchallenge = (ReqGiveUpChallenge)(tmessage);
				onMessage(reqgiveupchallenge, ctx);
				break;
			case 1107:
				ReqNewChallenge reqnewchallenge = (ReqNewChallenge)(tmessage);
				onMessage(reqnewchallenge, ctx);
				break;
			case 1108:
				ReqRefuseChallenge reqrefusechallenge = (ReqRefuseChallenge)(tmessage);
				onMessage(reqrefusechallenge, ctx);
				break;
			case 1109:
				RspChallengeList rspchallengelist = (RspChallengeList)(tmessage);
				onMessage(rspchallengelist, ctx);
				break;
			case 1110:
				RspNewChallenge rspnewchallenge = (RspNewChallenge)(tmessage);
				onMessage(rspnewchallenge, ctx);
				break;
			case 1111:
				SimpleChallegeBean simplechallegebean = (SimpleChallegeBean)(tmessage);
				onMessage(simplechallegebean, ctx);
				break;
			case 1112:
				SubmitChallengeResult submitchallengeresult = (SubmitChallengeResult)(tmessage);
				onMessage(submitchallengeresult, ctx);
				break;
			case 1113:
				UserIdList useridlist = (UserIdList)(tmessage);
				onMessage(useridlist, ctx);
				break;
			// Group 1200 to 1215, sixteen cases, followed by a separate group at 1300. An index
			// from 1216 to 1299 is dropped.
			case 1200:
				EliminationRacingDetail eliminationracingdetail = (EliminationRacingDetail)(tmessage);
				onMessage(eliminationracingdetail, ctx);
				break;
			case 1201:
				EliminationRacingMatcher eliminationracingmatcher = (EliminationRacingMatcher)(tmessage);
				onMessage(eliminationracingmatcher, ctx);
				break;
			case 1202:
				EliminationRacingUser eliminationracinguser = (EliminationRacingUser)(tmessage);
				onMessage(eliminationracinguser, ctx);
				break;
			case 1203:
				EliminationRank eliminationrank = (EliminationRank)(tmessage);
				onMessage(eliminationrank, ctx);
				break;
			case 1204:
				PublishJoinEliminationRacing publishjoineliminationracing = (PublishJoinEliminationRacing)(tmessage);
				onMessage(publishjoineliminationracing, ctx);
				break;
			case 1205:
				PublishSubmitEliminationResult publishsubmiteliminationresult = (PublishSubmitEliminationResult)(tmessage);
				onMessage(publishsubmiteliminationresult, ctx);
				break;
			case 1206:
				ReplayMap replaymap = (ReplayMap)(tmessage);
				onMessage(replaymap, ctx);
				break;
			case 1207:
				ReqStartElimination reqstartelimination = (ReqStartElimination)(tmessage);
				onMessage(reqstartelimination, ctx);
				break;
			case 1208:
				RequestCollectRacingAward requestcollectracingaward = (RequestCollectRacingAward)(tmessage);
				onMessage(requestcollectracingaward, ctx);
				break;
			case 1209:
				RequestExitRacing requestexitracing = (RequestExitRacing)(tmessage);
				onMessage(requestexitracing, ctx);
				break;
			case 1210:
				RequestJoinRacing requestjoinracing = (RequestJoinRacing)(tmessage);
				onMessage(requestjoinracing, ctx);
				break;
			case 1211:
				RequestSubmitEliminationResult requestsubmiteliminationresult = (RequestSubmitEliminationResult)(tmessage);
				onMessage(requestsubmiteliminationresult, ctx);
				break;
			case 1212:
				ResponseCollectRacingAward responsecollectracingaward = (ResponseCollectRacingAward)(tmessage);
				onMessage(responsecollectracingaward, ctx);
				break;
			case 1213:
				ResponseJoinElimination responsejoinelimination = (ResponseJoinElimination)(tmessage);
				onMessage(responsejoinelimination, ctx);
				break;
			case 1214:
				ResponseSubmitEliminationResult responsesubmiteliminationresult = (ResponseSubmitEliminationResult)(tmessage);
				onMessage(responsesubmiteliminationresult, ctx);
				break;
			case 1215:
				RspStartElimination rspstartelimination = (RspStartElimination)(tmessage);
				onMessage(rspstartelimination, ctx);
				break;
			// Group 1300 to 1302. With three cases it is the smallest group apart from the
			// two-case groups at 1 and 400.
			case 1300:
				RequestElimanationDelete requestelimanationdelete = (RequestElimanationDelete)(tmessage);
				onMessage(requestelimanationdelete, ctx);
				break;
			case 1301:
				RequestElimanationFillAI requestelimanationfillai = (RequestElimanationFillAI)(tmessage);
				onMessage(requestelimanationfillai, ctx);
				break;
			case 1302:
				RequestElimanationRound requestelimanationround = (RequestElimanationRound)(tmessage);
				onMessage(requestelimanationround, ctx);
				break;
			// Group 1400 to 1406, seven cases. A message the factory numbers outside this range
			// never reaches these casts, whatever the object's actual type.
			case 1400:
				RandomAIData randomaidata = (RandomAIData)(tmessage);
				onMessage(randomaidata, ctx);
				break;
			case 1401:
				RandomNPC randomnpc = (RandomNPC)(tmessage);
				onMessage(randomnpc, ctx);
				break;
			case 1402:
				ReqInitRandomRace reqinitrandomrace = (ReqInitRandomRace)(tmessage);
				onMessage(reqinitrandomrace, ctx);
				break;
			case 1403:
				ReqStartRandomRace reqstartrandomrace = (ReqStartRandomRace)(tmessage);
				onMessage(reqstartrandomrace, ctx);
				break;
			case 1404:
				ReqSubmitRandomRace reqsubmitrandomrace = (ReqSubmitRandomRace)(tmessage);
				onMessage(reqsubmitrandomrace, ctx);
				break;
			case 1405:
				RspInitRandomRace rspinitrandomrace = (RspInitRandomRace)(tmessage);
				onMessage(rspinitrandomrace, ctx);
				break;
			case 1406:
				RspSubmitRandomRace rspsubmitrandomrace = (RspSubmitRandomRace)(tmessage);
				onMessage(rspsubmitrandomrace, ctx);
				break;
			// Group 1500 to 1512, thirteen cases, running from PublishRankDown to
			// RspSubmitRankResult.
			case 1500:
				PublishRankDown publishrankdown = (PublishRankDown)(tmessage);
				onMessage(publishrankdown, ctx);
				break;
			case 1501:
				PublishRankEnd publishrankend = (PublishRankEnd)(tmessage);
				onMessage(publishrankend, ctx);
				break;
			case 1502:
				RankBean rankbean = (RankBean)(tmessage);
				onMessage(rankbean, ctx);
				break;
			case 1503:
				RankBeanSameTime rankbeansametime = (RankBeanSameTime)(tmessage);
				onMessage(rankbeansametime, ctx);
				break;
			case 1504:
				RankRacingDetail rankracingdetail = (RankRacingDetail)(tmessage);
				onMessage(rankracingdetail, ctx);
				break;
			case 1505:
				ReqJoinRank reqjoinrank = (ReqJoinRank)(tmessage);
				onMessage(reqjoinrank, ctx);
				break;
			case 1506:
				ReqRankList reqranklist = (ReqRankList)(tmessage);
				onMessage(reqranklist, ctx);
				break;
			case 1507:
				ReqStartRank reqstartrank = (ReqStartRank)(tmessage);
				onMessage(reqstartrank, ctx);
				break;
			case 1508:
				ReqSubmitRankResult reqsubmitrankresult = (ReqSubmitRankResult)(tmessage);
				onMessage(reqsubmitrankresult, ctx);
				break;
			case 1509:
				RspJoinRank rspjoinrank = (RspJoinRank)(tmessage);
				onMessage(rspjoinrank, ctx);
				break;
			case 1510:
				RspRankList rspranklist = (RspRankList)(tmessage);
				onMessage(rspranklist, ctx);
				break;
			case 1511:
				RspStartRank rspstartrank = (RspStartRank)(tmessage);
				onMessage(rspstartrank, ctx);
				break;
			case 1512:
				RspSubmitRankResult rspsubmitrankresult = (RspSubmitRankResult)(tmessage);
				onMessage(rspsubmitrankresult, ctx);
				break;
			// Group 1600 to 1607, eight cases, running from RequestStartTraining to
			// TrainingRaceDetail.
			case 1600:
				RequestStartTraining requeststarttraining = (RequestStartTraining)(tmessage);
				onMessage(requeststarttraining, ctx);
				break;
			case 1601:
				RequestTraining requesttraining = (RequestTraining)(tmessage);
				onMessage(requesttraining, ctx);
				break;
			case 1602:
				ResponseNextTrainignLevel responsenexttrainignlevel = (ResponseNextTrainignLevel)(tmessage);
				onMessage(responsenexttrainignlevel, ctx);
				break;
			case 1603:
				ResponseNextTrainingRace responsenexttrainingrace = (ResponseNextTrainingRace)(tmessage);
				onMessage(responsenexttrainingrace, ctx);
				break;
			case 1604:
				TrainingLevel traininglevel = (TrainingLevel)(tmessage);
				onMessage(traininglevel, ctx);
				break;
			case 1605:
				TrainingNPC trainingnpc = (TrainingNPC)(tmessage);
				onMessage(trainingnpc, ctx);
				break;
			case 1606:
				TrainingPerformance trainingperformance = (TrainingPerformance)(tmessage);
				onMessage(trainingperformance, ctx);
				break;
			case 1607:
				TrainingRaceDetail trainingracedetail = (TrainingRaceDetail)(tmessage);
				onMessage(trainingracedetail, ctx);
				break;
			// Group 1700 to 1704 is the last, and 1704 is the highest label. Any index above it
			// falls out of the switch, and dispatch returns without a call.
			case 1700:
				ReqGetUniqueCode reqgetuniquecode = (ReqGetUniqueCode)(tmessage);
				onMessage(reqgetuniquecode, ctx);
				break;
			case 1701:
				ReqUseUniqueCode requseuniquecode = (ReqUseUniqueCode)(tmessage);
				onMessage(requseuniquecode, ctx);
				break;
			case 1702:
				RspGetUniqueCode rspgetuniquecode = (RspGetUniqueCode)(tmessage);
				onMessage(rspgetuniquecode, ctx);
				break;
			case 1703:
				RspUserUniqueCode rspuseruniquecode = (RspUserUniqueCode)(tmessage);
				onMessage(rspuseruniquecode, ctx);
				break;
			case 1704:
				VersionCompensate versioncompensate = (VersionCompensate)(tmessage);
				onMessage(versioncompensate, ctx);
				break;
			}
		}
		
		/// <summary>
		/// Handlers for indexes 1 and 2. Every overload from here to the end of the class has an
		/// empty body, so the base class accepts each message and discards it. A subclass gets
		/// behaviour by overriding the overload whose parameter type matches the cast in the
		/// corresponding case.
		/// </summary>
		public virtual void onMessage(FriendChatCache message, object ctx)
		{
		}
		public virtual void onMessage(TutorialCustomData message, object ctx)
		{
		}
		/// <summary>
		/// Handlers for the 100 group. An override must use the override keyword with exactly these
		/// parameter types: the message type and object. Declaring the method with new, or with a
		/// narrower ctx type, creates a separate method that dispatch never calls, so the empty
		/// base body keeps running.
		/// </summary>
		public virtual void onMessage(AvatarFileInfoMapper message, object ctx)
		{
		}
		public virtual void onMessage(CloudFile message, object ctx)
		{
		}
		public virtual void onMessage(DeleteFile message, object ctx)
		{
		}
		public virtual void onMessage(RequestFile message, object ctx)
		{
		}
		public virtual void onMessage(RequestSubmitFile message, object ctx)
		{
		}
		public virtual void onMessage(ResponseSubmitFile message, object ctx)
		{
		}
		public virtual void onMessage(RspDeleteFile message, object ctx)
		{
		}
		/// <summary>
		/// Handlers for the 200 group, CustomProperty at 200 through VerifyResult at 230. Each base
		/// body is empty, so an override gets the same result whether it calls base.onMessage or
		/// not.
		/// </summary>
		public virtual void onMessage(CustomProperty message, object ctx)
		{
		}
		public virtual void onMessage(IAPItem message, object ctx)
		{
		}
		public virtual void onMessage(IMMessage message, object ctx)
		{
		}
		public virtual void onMessage(IMUser message, object ctx)
		{
		}
		public virtual void onMessage(LeagueAward message, object ctx)
		{
		}
		public virtual void onMessage(LvUpResult message, object ctx)
		{
		}
		public virtual void onMessage(PublishAccountFill message, object ctx)
		{
		}
		public virtual void onMessage(PurchaseTokenInfo message, object ctx)
		{
		}
		public virtual void onMessage(PVPAward message, object ctx)
		{
		}
		public virtual void onMessage(PVPExp message, object ctx)
		{
		}
		public virtual void onMessage(RefreshIAPItems message, object ctx)
		{
		}
		public virtual void onMessage(ReqAwardAction message, object ctx)
		{
		}
		public virtual void onMessage(ReqCompleteOfferwall message, object ctx)
		{
		}
		public virtual void onMessage(ReqCustomProperty message, object ctx)
		{
		}
		public virtual void onMessage(ReqRegGcmCode message, object ctx)
		{
		}
		public virtual void onMessage(ReqRSToken message, object ctx)
		{
		}
		public virtual void onMessage(RequestAssetVersion message, object ctx)
		{
		}
		public virtual void onMessage(RequestRegMsg message, object ctx)
		{
		}
		public virtual void onMessage(RequestThirdPartyIAP message, object ctx)
		{
		}
		public virtual void onMessage(RequestUnRegTopicMsg message, object ctx)
		{
		}
		public virtual void onMessage(RequestVerifyIAP message, object ctx)
		{
		}
		public virtual void onMessage(ResendRequest message, object ctx)
		{
		}
		public virtual void onMessage(ResponseVerifyIAP message, object ctx)
		{
		}
		public virtual void onMessage(RspAwardAction message, object ctx)
		{
		}
		public virtual void onMessage(RspCompleteOfferwall message, object ctx)
		{
		}
		public virtual void onMessage(RspCustomProperty message, object ctx)
		{
		}
		public virtual void onMessage(RspRefreshIAPItems message, object ctx)
		{
		}
		public virtual void onMessage(RspToken message, object ctx)
		{
		}
		public virtual void onMessage(ToolCnt message, object ctx)
		{
		}
		public virtual void onMessage(VerifyPara message, object ctx)
		{
		}
		public virtual void onMessage(VerifyResult message, object ctx)
		{
		}
		/// <summary>
		/// Handlers for the 300 group. ctx arrives typed as object, exactly as the caller passed it
		/// to dispatch. A handler that needs its contents must cast it itself, and that cast can
		/// fail independently of the message cast in dispatch.
		/// </summary>
		public virtual void onMessage(AssemblyConfig message, object ctx)
		{
		}
		public virtual void onMessage(CarConfig message, object ctx)
		{
		}
		public virtual void onMessage(ColorInfo message, object ctx)
		{
		}
		public virtual void onMessage(DecalInfo message, object ctx)
		{
		}
		public virtual void onMessage(StageConfig message, object ctx)
		{
		}
		/// <summary>
		/// Handlers for ServerError at 400 and ServerWarning at 401. Left at the empty default,
		/// these objects pass through dispatch with no effect, like any other type that is not
		/// overridden.
		/// </summary>
		public virtual void onMessage(ServerError message, object ctx)
		{
		}
		public virtual void onMessage(ServerWarning message, object ctx)
		{
		}
		/// <summary>
		/// Handlers for the 500 group. The overloads are public, so code that already holds a typed
		/// message can call one directly, skipping getIndex and the cast. It reaches the same
		/// handler that dispatch would reach for that type's index. A test can also exercise
		/// dispatch by supplying any IGameMessageFactory whose getIndex returns a chosen label.
		/// </summary>
		public virtual void onMessage(Award message, object ctx)
		{
		}
		public virtual void onMessage(AwardCar message, object ctx)
		{
		}
		public virtual void onMessage(PvpDollorData message, object ctx)
		{
		}
		public virtual void onMessage(ServerGameData message, object ctx)
		{
		}
		public virtual void onMessage(SpreadData message, object ctx)
		{
		}
		public virtual void onMessage(ToolInfo message, object ctx)
		{
		}
		public virtual void onMessage(UpgradeCoinPair message, object ctx)
		{
		}
		public virtual void onMessage(UpgradeMaster message, object ctx)
		{
		}
		public virtual void onMessage(VipToolInfo message, object ctx)
		{
		}
		/// <summary>
		/// Handlers for the 600 group, BindDetail through UnbindResponse. Each runs inside the
		/// dispatch call that reached it, on the same thread, so slow work here delays dispatch's
		/// return to its caller.
		/// </summary>
		public virtual void onMessage(BindDetail message, object ctx)
		{
		}
		public virtual void onMessage(BindRequest message, object ctx)
		{
		}
		public virtual void onMessage(BindResponse message, object ctx)
		{
		}
		public virtual void onMessage(LogonRequest message, object ctx)
		{
		}
		public virtual void onMessage(LogonResponse message, object ctx)
		{
		}
		public virtual void onMessage(UnbindRequest message, object ctx)
		{
		}
		public virtual void onMessage(UnbindResponse message, object ctx)
		{
		}
		/// <summary>
		/// Handlers for the 700 group. The base class keeps no per-message state, and dispatch only
		/// reads _factory. Whether a subclass can be dispatched to from several threads at once
		/// therefore depends only on the state its own overrides keep.
		/// </summary>
		public virtual void onMessage(MoneyUpdateWhenLogon message, object ctx)
		{
		}
		public virtual void onMessage(PublishUpdateExp message, object ctx)
		{
		}
		public virtual void onMessage(PublishUpdateGlory message, object ctx)
		{
		}
		public virtual void onMessage(PublishUpdateMoney message, object ctx)
		{
		}
		public virtual void onMessage(RefreshConfig message, object ctx)
		{
		}
		public virtual void onMessage(ReqForbidUserTalk message, object ctx)
		{
		}
		public virtual void onMessage(ReqKillUser message, object ctx)
		{
		}
		public virtual void onMessage(ReqPutGcmMsg message, object ctx)
		{
		}
		public virtual void onMessage(RequestUpdateExp message, object ctx)
		{
		}
		public virtual void onMessage(RequestUpdateGlory message, object ctx)
		{
		}
		public virtual void onMessage(RequestUpdateMoney message, object ctx)
		{
		}
		public virtual void onMessage(ResponseUpdateExp message, object ctx)
		{
		}
		public virtual void onMessage(ResponseUpdateGlory message, object ctx)
		{
		}
		public virtual void onMessage(ResponseUpdateMoney message, object ctx)
		{
		}
		public virtual void onMessage(RspForbidUserTalk message, object ctx)
		{
		}
		public virtual void onMessage(RspKillUser message, object ctx)
		{
		}
		public virtual void onMessage(UpdateBean message, object ctx)
		{
		}
		/// <summary>
		/// Handlers for the 800 group. Each case calls exactly the overload for its own cast type,
		/// so an override for RacingTierDetail never receives the RacingInfo messages routed by
		/// case 802.
		/// </summary>
		public virtual void onMessage(CarOperator message, object ctx)
		{
		}
		public virtual void onMessage(CarReplayData message, object ctx)
		{
		}
		public virtual void onMessage(RacingInfo message, object ctx)
		{
		}
		public virtual void onMessage(RacingTierDetail message, object ctx)
		{
		}
		public virtual void onMessage(RequestRacingInfo message, object ctx)
		{
		}
		public virtual void onMessage(RequestReplay message, object ctx)
		{
		}
		public virtual void onMessage(ResponseRacingInfo message, object ctx)
		{
		}
		/// <summary>
		/// Handlers for the run from 900 to 1028, listed in the same order as their cases.
		/// Achievement at 900 opens it and VipTaskInfo at 1028 closes it.
		/// </summary>
		public virtual void onMessage(Achievement message, object ctx)
		{
		}
		public virtual void onMessage(AssemblyDeliverInfo message, object ctx)
		{
		}
		public virtual void onMessage(AssemblyDeliverInfos message, object ctx)
		{
		}
		public virtual void onMessage(CarDeliverInfo message, object ctx)
		{
		}
		public virtual void onMessage(CarDeliverInfos message, object ctx)
		{
		}
		public virtual void onMessage(CarDiscountProclaim message, object ctx)
		{
		}
		public virtual void onMessage(CarInfo message, object ctx)
		{
		}
		public virtual void onMessage(CarTypes message, object ctx)
		{
		}
		public virtual void onMessage(DecalDiscountProclaim message, object ctx)
		{
		}
		public virtual void onMessage(DiscountCarItem message, object ctx)
		{
		}
		public virtual void onMessage(DiscountDecalItem message, object ctx)
		{
		}
		public virtual void onMessage(DiscountInfo message, object ctx)
		{
		}
		public virtual void onMessage(FriendInfo message, object ctx)
		{
		}
		public virtual void onMessage(GiftPackageBean message, object ctx)
		{
		}
		public virtual void onMessage(GiftPackages message, object ctx)
		{
		}
		public virtual void onMessage(GiftProclaim message, object ctx)
		{
		}
		public virtual void onMessage(GuildInfo message, object ctx)
		{
		}
		public virtual void onMessage(NewCarProclaim message, object ctx)
		{
		}
		public virtual void onMessage(NewDecalProclaim message, object ctx)
		{
		}
		public virtual void onMessage(PayDiscountProclaim message, object ctx)
		{
		}
		public virtual void onMessage(PrivateInform message, object ctx)
		{
		}
		public virtual void onMessage(PrivateInformBean message, object ctx)
		{
		}
		public virtual void onMessage(ProclaimInfo message, object ctx)
		{
		}
		public virtual void onMessage(PublishDeleteGuild message, object ctx)
		{
		}
		public virtual void onMessage(PublishFinishTask message, object ctx)
		{
		}
		public virtual void onMessage(PublishGuildAward message, object ctx)
		{
		}
		public virtual void onMessage(PublishJoinGuild message, object ctx)
		{
		}
		public virtual void onMessage(PublishQuitGuild message, object ctx)
		{
		}
		public virtual void onMessage(PublishUserSortAward message, object ctx)
		{
		}
		public virtual void onMessage(PublishVIPUpdate message, object ctx)
		{
		}
		public virtual void onMessage(RefreshDiscountInfo message, object ctx)
		{
		}
		public virtual void onMessage(ReqCollectTaskAward message, object ctx)
		{
		}
		public virtual void onMessage(ReqDelPrivateInform message, object ctx)
		{
		}
		public virtual void onMessage(ReqGetDiscountInfo message, object ctx)
		{
		}
		public virtual void onMessage(ReqGetGiftPackage message, object ctx)
		{
		}
		public virtual void onMessage(ReqGetMaxGiftNum message, object ctx)
		{
		}
		public virtual void onMessage(ReqGetMaxProclaimNum message, object ctx)
		{
		}
		public virtual void onMessage(ReqGetProclaimInfos message, object ctx)
		{
		}
		public virtual void onMessage(ReqPraiseCar message, object ctx)
		{
		}
		public virtual void onMessage(ReqPublish message, object ctx)
		{
		}
		public virtual void onMessage(ReqPublishPrivateInform message, object ctx)
		{
		}
		public virtual void onMessage(ReqPurchaseVipTool message, object ctx)
		{
		}
		public virtual void onMessage(ReqQueryTask message, object ctx)
		{
		}
		public virtual void onMessage(ReqRefreshOpps message, object ctx)
		{
		}
		public virtual void onMessage(RequestApproveFriend message, object ctx)
		{
		}
		public virtual void onMessage(RequestBuyCar message, object ctx)
		{
		}
		public virtual void onMessage(RequestBuyGiftPackage message, object ctx)
		{
		}
		public virtual void onMessage(RequestBuyPower message, object ctx)
		{
		}
		public virtual void onMessage(RequestChangeMainCar message, object ctx)
		{
		}
		public virtual void onMessage(RequestCollectGuildAward message, object ctx)
		{
		}
		public virtual void onMessage(RequestCollectLoginReward message, object ctx)
		{
		}
		public virtual void onMessage(RequestCollectUserSortAward message, object ctx)
		{
		}
		public virtual void onMessage(RequestConfigGuild message, object ctx)
		{
		}
		public virtual void onMessage(RequestCreateGuild message, object ctx)
		{
		}
		public virtual void onMessage(RequestDeleteGuild message, object ctx)
		{
		}
		public virtual void onMessage(RequestDesignCar message, object ctx)
		{
		}
		public virtual void onMessage(RequestFitCar message, object ctx)
		{
		}
		public virtual void onMessage(RequestFriend message, object ctx)
		{
		}
		public virtual void onMessage(RequestGetGuildRank message, object ctx)
		{
		}
		public virtual void onMessage(RequestGetGuildWeeklyRank message, object ctx)
		{
		}
		public virtual void onMessage(RequestGetUserRank message, object ctx)
		{
		}
		public virtual void onMessage(RequestGetUserWeeklyRank message, object ctx)
		{
		}
		public virtual void onMessage(RequestGuildUnknowUser message, object ctx)
		{
		}
		public virtual void onMessage(RequestInit message, object ctx)
		{
		}
		public virtual void onMessage(RequestJoinGuild message, object ctx)
		{
		}
		public virtual void onMessage(RequestModifyPlate message, object ctx)
		{
		}
		public virtual void onMessage(RequestOtherGarage message, object ctx)
		{
		}
		public virtual void onMessage(RequestPermitJoinGuild message, object ctx)
		{
		}
		public virtual void onMessage(RequestPickupAssembly message, object ctx)
		{
		}
		public virtual void onMessage(RequestPickupCar message, object ctx)
		{
		}
		public virtual void onMessage(RequestQueryGuild message, object ctx)
		{
		}
		public virtual void onMessage(RequestQueryUser message, object ctx)
		{
		}
		public virtual void onMessage(RequestQuitGuild message, object ctx)
		{
		}
		public virtual void onMessage(RequestUpdateAvatar message, object ctx)
		{
		}
		public virtual void onMessage(RequestUpdateName message, object ctx)
		{
		}
		public virtual void onMessage(RequestUpdatePower message, object ctx)
		{
		}
		public virtual void onMessage(RequestUpgradeCar message, object ctx)
		{
		}
		public virtual void onMessage(RequestUploadAvatar message, object ctx)
		{
		}
		public virtual void onMessage(ResponseApproveFriend message, object ctx)
		{
		}
		public virtual void onMessage(ResponseBuyCar message, object ctx)
		{
		}
		public virtual void onMessage(ResponseBuyGiftPackage message, object ctx)
		{
		}
		public virtual void onMessage(ResponseBuyPower message, object ctx)
		{
		}
		public virtual void onMessage(ResponseCollectGuildAward message, object ctx)
		{
		}
		public virtual void onMessage(ResponseCollectLoginReward message, object ctx)
		{
		}
		public virtual void onMessage(ResponseCollectUserSortAward message, object ctx)
		{
		}
		public virtual void onMessage(ResponseDesignCar message, object ctx)
		{
		}
		public virtual void onMessage(ResponseFriend message, object ctx)
		{
		}
		public virtual void onMessage(ResponseGarage message, object ctx)
		{
		}
		public virtual void onMessage(ResponseGetGuildRank message, object ctx)
		{
		}
		public virtual void onMessage(ResponseGetGuildWeeklyRank message, object ctx)
		{
		}
		public virtual void onMessage(ResponseGetUserRank message, object ctx)
		{
		}
		public virtual void onMessage(ResponseGetUserWeeklyRank message, object ctx)
		{
		}
		public virtual void onMessage(ResponseGuildInfo message, object ctx)
		{
		}
		public virtual void onMessage(ResponseGuildUnknowUser message, object ctx)
		{
		}
		public virtual void onMessage(ResponseInit message, object ctx)
		{
		}
		public virtual void onMessage(ResponseJoinGuild message, object ctx)
		{
		}
		public virtual void onMessage(ResponseModifyPlate message, object ctx)
		{
		}
		public virtual void onMessage(ResponseOtherGarage message, object ctx)
		{
		}
		public virtual void onMessage(ResponsePickupAssembly message, object ctx)
		{
		}
		public virtual void onMessage(ResponsePickupCar message, object ctx)
		{
		}
		/// <summary>
		/// ResponseStatus is case 1000 but belongs to the 900 run. Its handler therefore sits among
		/// that run's handlers rather than opening a new block.
		/// </summary>
		public virtual void onMessage(ResponseStatus message, object ctx)
		{
		}
		public virtual void onMessage(ResponseUpdateAvatar message, object ctx)
		{
		}
		public virtual void onMessage(ResponseUpdatePower message, object ctx)
		{
		}
		public virtual void onMessage(ResponseUpgradeCar message, object ctx)
		{
		}
		public virtual void onMessage(ResponseUploadAvatar message, object ctx)
		{
		}
		public virtual void onMessage(RspCollectTaskAward message, object ctx)
		{
		}
		public virtual void onMessage(RspDelPrivateInform message, object ctx)
		{
		}
		public virtual void onMessage(RspGetMaxGiftNum message, object ctx)
		{
		}
		public virtual void onMessage(RspGetMaxProclaimNum message, object ctx)
		{
		}
		public virtual void onMessage(RspGetProclaimInfos message, object ctx)
		{
		}
		public virtual void onMessage(RspPraiseCar message, object ctx)
		{
		}
		public virtual void onMessage(RspPublish message, object ctx)
		{
		}
		public virtual void onMessage(RspPublishPrivateInform message, object ctx)
		{
		}
		public virtual void onMessage(RspPurchaseVipTool message, object ctx)
		{
		}
		public virtual void onMessage(RspQueryTask message, object ctx)
		{
		}
		public virtual void onMessage(RspRefreshOpps message, object ctx)
		{
		}
		public virtual void onMessage(SimpleEliminatinInfo message, object ctx)
		{
		}
		public virtual void onMessage(SimpleGuildInfo message, object ctx)
		{
		}
		public virtual void onMessage(TaskDetail message, object ctx)
		{
		}
		public virtual void onMessage(TaskInfo message, object ctx)
		{
		}
		public virtual void onMessage(TaskVar message, object ctx)
		{
		}
		public virtual void onMessage(TextProclaim message, object ctx)
		{
		}
		public virtual void onMessage(TierAchievement message, object ctx)
		{
		}
		public virtual void onMessage(UserInfo message, object ctx)
		{
		}
		public virtual void onMessage(UserRankBean message, object ctx)
		{
		}
		public virtual void onMessage(UserSortAward message, object ctx)
		{
		}
		public virtual void onMessage(UserTaskTypeBean message, object ctx)
		{
		}
		public virtual void onMessage(VIPFavour message, object ctx)
		{
		}
		public virtual void onMessage(VipTaskInfo message, object ctx)
		{
		}
		/// <summary>
		/// Handlers for 1100 to 1113, ChallengeDetail through UserIdList: fourteen overloads for
		/// the fourteen cases. An overload without a matching case could be reached only by calling
		/// it directly, never through dispatch.
		/// </summary>
		public virtual void onMessage(ChallengeDetail message, object ctx)
		{
		}
		public virtual void onMessage(ChallengeIDList message, object ctx)
		{
		}
		public virtual void onMessage(ChallengeTimeList message, object ctx)
		{
		}
		public virtual void onMessage(ChallengeUser message, object ctx)
		{
		}
		public virtual void onMessage(RemoveChallengeHistory message, object ctx)
		{
		}
		public virtual void onMessage(ReqChallengeList message, object ctx)
		{
		}
		public virtual void onMessage(ReqGiveUpChallenge message, object ctx)
		{
		}
		public virtual void onMessage(ReqNewChallenge message, object ctx)
		{
		}
		public virtual void onMessage(ReqRefuseChallenge message, object ctx)
		{
		}
		public virtual void onMessage(RspChallengeList message, object ctx)
		{
		}
		public virtual void onMessage(RspNewChallenge message, object ctx)
		{
		}
		public virtual void onMessage(SimpleChallegeBean message, object ctx)
		{
		}
		public virtual void onMessage(SubmitChallengeResult message, object ctx)
		{
		}
		public virtual void onMessage(UserIdList message, object ctx)
		{
		}
		/// <summary>
		/// Handlers for 1200 to 1215: sixteen overloads, from EliminationRacingDetail to
		/// RspStartElimination, one for each case in that group.
		/// </summary>
		public virtual void onMessage(EliminationRacingDetail message, object ctx)
		{
		}
		public virtual void onMessage(EliminationRacingMatcher message, object ctx)
		{
		}
		public virtual void onMessage(EliminationRacingUser message, object ctx)
		{
		}
		public virtual void onMessage(EliminationRank message, object ctx)
		{
		}
		public virtual void onMessage(PublishJoinEliminationRacing message, object ctx)
		{
		}
		public virtual void onMessage(PublishSubmitEliminationResult message, object ctx)
		{
		}
		public virtual void onMessage(ReplayMap message, object ctx)
		{
		}
		public virtual void onMessage(ReqStartElimination message, object ctx)
		{
		}
		public virtual void onMessage(RequestCollectRacingAward message, object ctx)
		{
		}
		public virtual void onMessage(RequestExitRacing message, object ctx)
		{
		}
		public virtual void onMessage(RequestJoinRacing message, object ctx)
		{
		}
		public virtual void onMessage(RequestSubmitEliminationResult message, object ctx)
		{
		}
		public virtual void onMessage(ResponseCollectRacingAward message, object ctx)
		{
		}
		public virtual void onMessage(ResponseJoinElimination message, object ctx)
		{
		}
		public virtual void onMessage(ResponseSubmitEliminationResult message, object ctx)
		{
		}
		public virtual void onMessage(RspStartElimination message, object ctx)
		{
		}
		/// <summary>
		/// Handlers for cases 1300, 1301 and 1302. Each case casts to the same type this overload
		/// takes, so renaming one of these message types means changing both the cast and the
		/// parameter.
		/// </summary>
		public virtual void onMessage(RequestElimanationDelete message, object ctx)
		{
		}
		public virtual void onMessage(RequestElimanationFillAI message, object ctx)
		{
		}
		public virtual void onMessage(RequestElimanationRound message, object ctx)
		{
		}
		/// <summary>
		/// Handlers for 1400 to 1406, RandomAIData through RspSubmitRandomRace. An override
		/// receives the already-cast object, so it can use that type's members directly without
		/// checking the type again.
		/// </summary>
		public virtual void onMessage(RandomAIData message, object ctx)
		{
		}
		public virtual void onMessage(RandomNPC message, object ctx)
		{
		}
		public virtual void onMessage(ReqInitRandomRace message, object ctx)
		{
		}
		public virtual void onMessage(ReqStartRandomRace message, object ctx)
		{
		}
		public virtual void onMessage(ReqSubmitRandomRace message, object ctx)
		{
		}
		public virtual void onMessage(RspInitRandomRace message, object ctx)
		{
		}
		public virtual void onMessage(RspSubmitRandomRace message, object ctx)
		{
		}
		/// <summary>
		/// Handlers for 1500 to 1512. Every overload returns void, so a handler cannot pass a
		/// result back through dispatch; any reply has to go through the subclass's own state or
		/// through ctx.
		/// </summary>
		public virtual void onMessage(PublishRankDown message, object ctx)
		{
		}
		public virtual void onMessage(PublishRankEnd message, object ctx)
		{
		}
		public virtual void onMessage(RankBean message, object ctx)
		{
		}
		public virtual void onMessage(RankBeanSameTime message, object ctx)
		{
		}
		public virtual void onMessage(RankRacingDetail message, object ctx)
		{
		}
		public virtual void onMessage(ReqJoinRank message, object ctx)
		{
		}
		public virtual void onMessage(ReqRankList message, object ctx)
		{
		}
		public virtual void onMessage(ReqStartRank message, object ctx)
		{
		}
		public virtual void onMessage(ReqSubmitRankResult message, object ctx)
		{
		}
		public virtual void onMessage(RspJoinRank message, object ctx)
		{
		}
		public virtual void onMessage(RspRankList message, object ctx)
		{
		}
		public virtual void onMessage(RspStartRank message, object ctx)
		{
		}
		public virtual void onMessage(RspSubmitRankResult message, object ctx)
		{
		}
		/// <summary>
		/// Handlers for 1600 to 1607. Overrides can be added one at a time: a subclass that
		/// overrides only TrainingLevel still compiles and does nothing for the other seven
		/// training indexes.
		/// </summary>
		public virtual void onMessage(RequestStartTraining message, object ctx)
		{
		}
		public virtual void onMessage(RequestTraining message, object ctx)
		{
		}
		public virtual void onMessage(ResponseNextTrainignLevel message, object ctx)
		{
		}
		public virtual void onMessage(ResponseNextTrainingRace message, object ctx)
		{
		}
		public virtual void onMessage(TrainingLevel message, object ctx)
		{
		}
		public virtual void onMessage(TrainingNPC message, object ctx)
		{
		}
		public virtual void onMessage(TrainingPerformance message, object ctx)
		{
		}
		public virtual void onMessage(TrainingRaceDetail message, object ctx)
		{
		}
		/// <summary>
		/// Handlers for 1700 to 1704, ReqGetUniqueCode through VersionCompensate. ReqUseUniqueCode
		/// at 1701 and RspUserUniqueCode at 1703 are separate types with separate overloads, so
		/// overriding one does not affect the other.
		/// </summary>
		public virtual void onMessage(ReqGetUniqueCode message, object ctx)
		{
		}
		public virtual void onMessage(ReqUseUniqueCode message, object ctx)
		{
		}
		public virtual void onMessage(RspGetUniqueCode message, object ctx)
		{
		}
		public virtual void onMessage(RspUserUniqueCode message, object ctx)
		{
		}
		/// <summary>
		/// Last overload, for the highest label, 1704. Supporting a further message type takes
		/// three matching edits: a case whose label equals the factory's index for that type, a
		/// cast to that type in the case, and a new public virtual overload here taking that type
		/// and object. Without the overload, the call in the new case has no matching method;
		/// without the case, the overload is unreachable through dispatch.
		/// </summary>
		public virtual void onMessage(VersionCompensate message, object ctx)
		{
		}
	}
}
