/*
 * Groups three nested structs as a Thrift message: a RandomAIData, a RandomNPC, and a LeagueAward
 * from the Common namespace. Every field is a struct. Read therefore builds a fresh object for
 * each field it meets and lets that object's Read consume the field up to its own stop marker.
 * Write calls each nested Write in ID order, skipping any field that is unflagged or null.
 * RspSubmitRandomRace embeds this whole message as its field 1.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceRandom
{
	[Serializable]
	public class RspInitRandomRace : Thrift.Protocol.TBase
	{
		private RandomAIData _randomAI;
		private RandomNPC _selfRandomInfo;
		/// <summary>
		/// LeagueAward comes from the Lantevan.JallaBex.Protocol.Common namespace, spelled with a
		/// capital B, unlike this file's Lantevan.Jallabex namespace.
		/// </summary>
		private Lantevan.JallaBex.Protocol.Common.LeagueAward _leagueAward;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				randomAI;
			public bool
				selfRandomInfo;
			public bool
				leagueAward;
		}
		
		public RspInitRandomRace() {
		}
		
		public RandomAIData RandomAI
		{
			get
			{
				return _randomAI;
			}
			set
			{
				this.__isset.randomAI = true;
				this._randomAI = value;
			}
		}
		
		public RandomNPC SelfRandomInfo
		{
			get
			{
				return _selfRandomInfo;
			}
			set
			{
				this.__isset.selfRandomInfo = true;
				this._selfRandomInfo = value;
			}
		}
		
		public Lantevan.JallaBex.Protocol.Common.LeagueAward LeagueAward
		{
			get
			{
				return _leagueAward;
			}
			set
			{
				this.__isset.leagueAward = true;
				this._leagueAward = value;
			}
		}

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				// All three known IDs expect TType.Struct; any other type under those IDs is
				// skipped and the matching property keeps its previous reference and flag.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// Assigning through the property raises the flag before the nested
							// Read runs, so a Read that throws partway leaves a flagged, partly
							// filled object behind.
							RandomAI = new RandomAIData();
							RandomAI.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// A repeated field 2 replaces the whole RandomNPC rather than merging
							// into the earlier one.
							SelfRandomInfo = new RandomNPC();
							SelfRandomInfo.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							LeagueAward = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
							LeagueAward.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspInitRandomRace");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Each nested field is written only when both flagged and non-null; with only
			// SelfRandomInfo set, the output is field 2 followed by the stop marker.
			if (RandomAI != null && __isset.randomAI) {
				field.Name = "randomAI";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				RandomAI.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (SelfRandomInfo != null && __isset.selfRandomInfo) {
				field.Name = "selfRandomInfo";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				SelfRandomInfo.Write(oprot);
				oprot.WriteFieldEnd();
			}
			// LeagueAward.Write must emit its own stop marker, since this method adds only
			// WriteFieldEnd after it.
			if (LeagueAward != null && __isset.leagueAward) {
				field.Name = "leagueAward";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				LeagueAward.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
