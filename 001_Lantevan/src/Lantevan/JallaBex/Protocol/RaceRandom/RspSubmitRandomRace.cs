/*
 * Carries three nested structs as a Thrift message. One is a whole RspInitRandomRace; the other
 * two are a PVPAward and an LvUpResult from the Common namespace. Writing field 1 recurses through
 * RspInitRandomRace.Write into RandomAIData, RandomNPC and LeagueAward, so one call can emit three
 * levels of structs. Each level closes with its own stop marker. Read walks the same path
 * downward, creating a fresh object at each level and filling it through the setters so its flags
 * are raised. Unknown or mistyped fields at this level are skipped.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceRandom
{
	[Serializable]
	public class RspSubmitRandomRace : Thrift.Protocol.TBase
	{
		/// <summary>
		/// Reuses RspInitRandomRace as a nested value, so the same shape returned at setup can be
		/// delivered again inside this response.
		/// </summary>
		private RspInitRandomRace _newRandomInfo;
		private Lantevan.JallaBex.Protocol.Common.PVPAward _pvpAward;
		private Lantevan.JallaBex.Protocol.Common.LvUpResult _lvUpResult;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				newRandomInfo;
			public bool
				pvpAward;
			public bool
				lvUpResult;
		}
		
		public RspSubmitRandomRace() {
		}
		
		public RspInitRandomRace NewRandomInfo
		{
			get
			{
				return _newRandomInfo;
			}
			set
			{
				this.__isset.newRandomInfo = true;
				this._newRandomInfo = value;
			}
		}
		
		public Lantevan.JallaBex.Protocol.Common.PVPAward PvpAward
		{
			get
			{
				return _pvpAward;
			}
			set
			{
				this.__isset.pvpAward = true;
				this._pvpAward = value;
			}
		}
		
		public Lantevan.JallaBex.Protocol.Common.LvUpResult LvUpResult
		{
			get
			{
				return _lvUpResult;
			}
			set
			{
				this.__isset.lvUpResult = true;
				this._lvUpResult = value;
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
				// IDs 1 to 3 each expect a struct; anything else, including an unknown ID, goes to
				// TProtocolUtil.Skip so the next header is read from the correct position.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// A new RspInitRandomRace is read in full, including its own nested
							// structs, before control returns for the next field header here.
							NewRandomInfo = new RspInitRandomRace();
							NewRandomInfo.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// Each occurrence of field 2 builds a new PVPAward, so a repeated ID
							// replaces the earlier award instead of combining them.
							PvpAward = new Lantevan.JallaBex.Protocol.Common.PVPAward();
							PvpAward.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							LvUpResult = new Lantevan.JallaBex.Protocol.Common.LvUpResult();
							LvUpResult.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspSubmitRandomRace");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Null and unflagged nested values are both omitted; e.g. a message with only
			// LvUpResult set writes field 3 and the stop marker.
			if (NewRandomInfo != null && __isset.newRandomInfo) {
				field.Name = "newRandomInfo";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				NewRandomInfo.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (PvpAward != null && __isset.pvpAward) {
				field.Name = "pvpAward";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				PvpAward.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (LvUpResult != null && __isset.lvUpResult) {
				field.Name = "lvUpResult";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				LvUpResult.Write(oprot);
				oprot.WriteFieldEnd();
			}
			// Closes this level only; each nested Write has already closed its own struct, keeping
			// the stop markers balanced for the reader.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
