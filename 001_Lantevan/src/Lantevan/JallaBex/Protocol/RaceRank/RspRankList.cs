/*
 * Serializes a list of RankBean entries and an int m_myRank through a Thrift protocol. The list is
 * framed as a Thrift list of structs with its length first, and each RankBean reads and writes its
 * own body. The int follows as field 2 when flagged.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceRank
{
	[Serializable]
	public class RspRankList : Thrift.Protocol.TBase
	{
		private List<RankBean> _m_rankList;
		private int _m_myRank;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				m_rankList;
			public bool
				m_myRank;
		}
		
		public RspRankList() {
		}
		
		public List<RankBean> m_rankList
		{
			get
			{
				return _m_rankList;
			}
			set
			{
				this.__isset.m_rankList = true;
				this._m_rankList = value;
			}
		}
		
		public int m_myRank
		{
			get
			{
				return _m_myRank;
			}
			set
			{
				this.__isset.m_myRank = true;
				this._m_myRank = value;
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
						if (field.Type == Thrift.Protocol.TType.List) {
							// A new list replaces any previous one and is filled from the header
							// count. A header of 3 yields three fresh RankBean objects read in
							// stream order; a header of 0 yields an empty but non-null list.
							m_rankList = new List<RankBean>();
							Thrift.Protocol.TList list = iprot.ReadListBegin();
							for (int i = 0; i < list.Count; ++i)
							{
								RankBean elem;
								elem = new RankBean();
								elem.Read(iprot);
								m_rankList.Add(elem);
							}
							iprot.ReadListEnd();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							m_myRank = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspRankList");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (m_rankList != null && __isset.m_rankList) {
				field.Name = "m_rankList";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					// The declared element type is Struct, and the count is taken from the list
					// before writing. Entries must not be null, since each one is written through
					// its own Write method.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, m_rankList.Count));
					foreach (RankBean elem in m_rankList)
					{
						elem.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (__isset.m_myRank) {
				field.Name = "m_myRank";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(m_myRank);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
