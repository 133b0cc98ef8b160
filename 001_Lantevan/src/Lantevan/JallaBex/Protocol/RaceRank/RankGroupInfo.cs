/*
 * Pairs a group id string with an int, m_endTimeRemaingSec, for Thrift serialization; RspJoinRank
 * embeds it as its field 3. Setters flag presence in __isset, Read fills fields 1 and 2 by
 * matching both ID and type, and Write emits them in ID order.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceRank
{
	[Serializable]
	public class RankGroupInfo : Thrift.Protocol.TBase
	{
		private string _m_groupId;
		private int _m_endTimeRemaingSec;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				m_groupId;
			public bool
				m_endTimeRemaingSec;
		}
		
		public RankGroupInfo() {
		}
		
		public string m_groupId
		{
			get
			{
				return _m_groupId;
			}
			set
			{
				this.__isset.m_groupId = true;
				this._m_groupId = value;
			}
		}
		
		public int m_endTimeRemaingSec
		{
			get
			{
				return _m_endTimeRemaingSec;
			}
			set
			{
				this.__isset.m_endTimeRemaingSec = true;
				this._m_endTimeRemaingSec = value;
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
						if (field.Type == Thrift.Protocol.TType.String) {
							m_groupId = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						// A field 2 carrying any type other than I32, for example a string, is
						// skipped and leaves the previous int and its flag untouched.
						if (field.Type == Thrift.Protocol.TType.I32) {
							m_endTimeRemaingSec = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RankGroupInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (m_groupId != null && __isset.m_groupId) {
				field.Name = "m_groupId";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(m_groupId);
				oprot.WriteFieldEnd();
			}
			// The int has no null state, so presence rests on the flag alone. A value never
			// assigned is omitted, while an explicit 0 is written as 0.
			if (__isset.m_endTimeRemaingSec) {
				field.Name = "m_endTimeRemaingSec";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(m_endTimeRemaingSec);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
