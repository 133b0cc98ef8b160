/*
 * Serializes a friend request made of an operation code (field 1, FriendOperation as i32), a
 * nested FriendInfo struct (field 2) and a user ID (field 3), all optional. Setters raise flags in
 * __isset, Write emits flagged fields in ID order, and Read assigns through the setters,
 * delegating the nested struct to FriendInfo's own Read and Write on the same protocol.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestFriend : Thrift.Protocol.TBase
	{
		private FriendOperation _servletId;
		private FriendInfo _friendDetailWithPortrait;
		private int _userID;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				servletId;
			public bool
				friendDetailWithPortrait;
			public bool
				userID;
		}
		
		public RequestFriend() {
		}
		
		public FriendOperation ServletId
		{
			get
			{
				return _servletId;
			}
			set
			{
				this.__isset.servletId = true;
				this._servletId = value;
			}
		}
		
		public FriendInfo FriendDetailWithPortrait
		{
			get
			{
				return _friendDetailWithPortrait;
			}
			set
			{
				this.__isset.friendDetailWithPortrait = true;
				this._friendDetailWithPortrait = value;
			}
		}
		
		public int UserID
		{
			get
			{
				return _userID;
			}
			set
			{
				this.__isset.userID = true;
				this._userID = value;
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
							// The raw i32 is cast to FriendOperation without a range check, so an
							// unnamed number is kept as is.
							ServletId = (FriendOperation)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						// A fresh FriendInfo is created for every field 2, replacing any earlier
						// instance, and its Read continues on the same protocol to consume the
						// nested struct.
						if (field.Type == Thrift.Protocol.TType.Struct) {
							FriendDetailWithPortrait = new FriendInfo();
							FriendDetailWithPortrait.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							UserID = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestFriend");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.servletId) {
				field.Name = "servletId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)ServletId);
				oprot.WriteFieldEnd();
			}
			// The nested struct is written only when flagged and non-null; assigning null raises
			// the flag yet leaves field 2 out.
			if (FriendDetailWithPortrait != null && __isset.friendDetailWithPortrait) {
				field.Name = "friendDetailWithPortrait";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				// FriendInfo.Write runs between WriteFieldBegin and WriteFieldEnd, so its content
				// sits inside field 2.
				FriendDetailWithPortrait.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (__isset.userID) {
				field.Name = "userID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(UserID);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
