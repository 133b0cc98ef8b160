/*
 * Carries a rank, a total and a nested FriendInfo in Thrift struct form. Read fills the properties
 * from a protocol, and Write emits only the fields marked present. Every setter raises the
 * matching __isset flag, so a field decoded by Read is written back by Write, while a freshly
 * constructed instance writes an empty struct. Fields are matched on the wire by numeric ID 1 to
 * 3, not by name.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class UserRankBean : Thrift.Protocol.TBase
	{
		private int _rank;
		private int _total;
		private FriendInfo _userSortBean;
		/// <summary>
		/// One presence flag per field. It lets Write tell an explicit 0 in rank or total apart
		/// from a field that was never assigned.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				rank;
			public bool
				total;
			public bool
				userSortBean;
		}
		
		public UserRankBean() {
		}
		
		public int rank
		{
			get
			{
				return _rank;
			}
			set
			{
				this.__isset.rank = true;
				this._rank = value;
			}
		}
		
		public int total
		{
			get
			{
				return _total;
			}
			set
			{
				this.__isset.total = true;
				this._total = value;
			}
		}
		
		public FriendInfo userSortBean
		{
			get
			{
				return _userSortBean;
			}
			set
			{
				this.__isset.userSortBean = true;
				this._userSortBean = value;
			}
		}

		/// <summary>
		/// Loops over field headers until the Stop marker. A known ID is decoded only when its wire
		/// type matches; otherwise the value is skipped so the stream stays aligned on the next
		/// header.
		/// </summary>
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
							rank = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							total = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// A new FriendInfo is made for each occurrence, so a repeated field 3
							// replaces the earlier instance instead of merging into it.
							userSortBean = new FriendInfo();
							userSortBean.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UserRankBean");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.rank) {
				field.Name = "rank";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(rank);
				oprot.WriteFieldEnd();
			}
			if (__isset.total) {
				field.Name = "total";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(total);
				oprot.WriteFieldEnd();
			}
			// Assigning null through the setter still sets the flag, so the null check keeps an
			// absent struct off the wire.
			if (userSortBean != null && __isset.userSortBean) {
				field.Name = "userSortBean";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				userSortBean.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
