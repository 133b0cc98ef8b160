/*
 * Carries a list of FriendInfo as field 1 of a Thrift struct. Read builds a new list from the list
 * header's count, with each element reading itself from the stream. Write sends a struct-typed
 * list header followed by each element's own Write. The setter flags the field, and Write requires
 * both the flag and a non-null list.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RspRefreshOpps : Thrift.Protocol.TBase
	{
		private List<FriendInfo> _opps;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				opps;
		}
		
		public RspRefreshOpps() {
		}
		
		public List<FriendInfo> opps
		{
			get
			{
				return _opps;
			}
			set
			{
				this.__isset.opps = true;
				this._opps = value;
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
							{
								// The list is replaced, not appended to, so reading into a reused
								// instance drops earlier entries.
								opps = new List<FriendInfo>();
								Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
								for (int _i0 = 0; _i0 < _list0.Count; ++_i0)
								{
									FriendInfo _elem0;
									_elem0 = new FriendInfo();
									_elem0.Read(iprot);
									opps.Add(_elem0);
								}
								iprot.ReadListEnd();
							}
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspRefreshOpps");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (opps != null && __isset.opps) {
				field.Name = "opps";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					// The header count is taken from opps.Count, so an empty list writes a header
					// with count 0 and no elements.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, opps.Count));
					foreach (FriendInfo _iter1 in opps)
					{
						_iter1.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
