/*
 * LeagueAward carries two optional 32-bit fields, an AwardType and an award count, and moves them
 * over a Thrift protocol. Each property setter raises a flag in __isset. Read fills the fields
 * through those setters, and Write emits only the flagged fields, in ID order, before the stop
 * marker. A read followed by a write therefore re-sends exactly the fields that arrived with the
 * expected type.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class LeagueAward : Thrift.Protocol.TBase
	{
		private AwardType _awardType;
		private int _awardnum;
		/// <summary>
		/// Flags start false and nothing here clears them; assigning any value, zero included,
		/// makes Write send that field.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				awardType;
			public bool
				awardnum;
		}
		
		public LeagueAward() {
		}
		
		public AwardType awardType
		{
			get
			{
				return _awardType;
			}
			set
			{
				this.__isset.awardType = true;
				this._awardType = value;
			}
		}
		
		public int awardnum
		{
			get
			{
				return _awardnum;
			}
			set
			{
				this.__isset.awardnum = true;
				this._awardnum = value;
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
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// The raw int is cast to AwardType with no range check in this method.
							awardType = (AwardType)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							awardnum = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LeagueAward");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.awardType) {
				field.Name = "awardType";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)awardType);
				oprot.WriteFieldEnd();
			}
			if (__isset.awardnum) {
				field.Name = "awardnum";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(awardnum);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
