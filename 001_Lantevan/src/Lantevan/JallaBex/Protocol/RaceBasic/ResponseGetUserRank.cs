/*
 * Carries one optional list of UserRankBean entries and converts it to and from the Thrift wire
 * format. Read walks the incoming fields until the stop marker. It fills the list from field 1 and
 * skips anything else. Write emits field 1 only when the list was assigned and is non-null, then
 * writes the stop marker that Read uses to end its loop.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponseGetUserRank : Thrift.Protocol.TBase
	{
		private List<UserRankBean> _usersort_list;
		/// <summary>
		/// The property setter raises this flag even when the assigned value is null, so Write
		/// checks both the flag and the reference.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				usersort_list;
		}
		
		public ResponseGetUserRank() {
		}
		
		public List<UserRankBean> usersort_list
		{
			get
			{
				return _usersort_list;
			}
			set
			{
				this.__isset.usersort_list = true;
				this._usersort_list = value;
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
								// Assigning through the property marks the field as set. A second
								// field 1 in the stream replaces the first list instead of
								// appending to it, and the loop runs exactly the count given in
								// the list header.
								usersort_list = new List<UserRankBean>();
								Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
								for (int _i0 = 0; _i0 < _list0.Count; ++_i0)
								{
									UserRankBean _elem0;
									_elem0 = new UserRankBean();
									_elem0.Read(iprot);
									usersort_list.Add(_elem0);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseGetUserRank");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (usersort_list != null && __isset.usersort_list) {
				field.Name = "usersort_list";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, usersort_list.Count));
					foreach (UserRankBean _iter1 in usersort_list)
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
