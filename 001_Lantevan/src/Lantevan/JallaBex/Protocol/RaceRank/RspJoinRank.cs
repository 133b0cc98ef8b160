/*
 * Carries a join result through a Thrift protocol: an int m_generateNum, a nested Award and a
 * nested RankGroupInfo. For fields 2 and 3, Read hands the stream to each nested object's own
 * Read, and Write calls their Write methods between its own field markers. The three classes must
 * agree on framing for the stream to stay aligned.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceRank
{
	[Serializable]
	public class RspJoinRank : Thrift.Protocol.TBase
	{
		private int _m_generateNum;
		private Lantevan.Jallabex.Protocol.GameData.Award _m_award;
		private RankGroupInfo _m_groupInfoResp;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				m_generateNum;
			public bool
				m_award;
			public bool
				m_groupInfoResp;
		}
		
		public RspJoinRank() {
		}
		
		public int m_generateNum
		{
			get
			{
				return _m_generateNum;
			}
			set
			{
				this.__isset.m_generateNum = true;
				this._m_generateNum = value;
			}
		}
		
		public Lantevan.Jallabex.Protocol.GameData.Award m_award
		{
			get
			{
				return _m_award;
			}
			set
			{
				this.__isset.m_award = true;
				this._m_award = value;
			}
		}
		
		public RankGroupInfo m_groupInfoResp
		{
			get
			{
				return _m_groupInfoResp;
			}
			set
			{
				this.__isset.m_groupInfoResp = true;
				this._m_groupInfoResp = value;
			}
		}

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				// Each iteration consumes one field header. A Stop type ends the loop before
				// ReadFieldEnd, matching the single WriteFieldStop that Write emits.
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							m_generateNum = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							m_award = new Lantevan.Jallabex.Protocol.GameData.Award();
							m_award.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// A new RankGroupInfo is allocated for each occurrence, so the
							// instance held before, and any reference to it kept elsewhere, is not
							// updated. Its own Read then sets only the subfields present.
							m_groupInfoResp = new RankGroupInfo();
							m_groupInfoResp.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspJoinRank");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// The int is written only if flagged. Each nested object is written only if flagged
			// and non-null; when one is omitted, the peer's Read leaves that property null on a
			// fresh instance.
			if (__isset.m_generateNum) {
				field.Name = "m_generateNum";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(m_generateNum);
				oprot.WriteFieldEnd();
			}
			if (m_award != null && __isset.m_award) {
				field.Name = "m_award";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				m_award.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (m_groupInfoResp != null && __isset.m_groupInfoResp) {
				field.Name = "m_groupInfoResp";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				m_groupInfoResp.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
