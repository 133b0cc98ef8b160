/*
 * Carries a Thrift struct holding an optional 32-bit ret (ID 1), a list of FriendInfo structs (ID
 * 2) and a single FriendInfo (ID 3). The setters raise __isset flags. Read rebuilds the list
 * element by element from the count in the list header and passes each element, and the single
 * struct, to FriendInfo.Read. Write emits the flagged, non-null fields, writing the list as a
 * header (element type Struct plus count) followed by each element.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponseFriend : Thrift.Protocol.TBase
	{
		private int _ret;
		private List<FriendInfo> _friends;
		private FriendInfo _friend_info;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				ret;
			public bool
				friends;
			public bool
				friend_info;
		}
		
		public ResponseFriend() {
		}
		
		public int ret
		{
			get
			{
				return _ret;
			}
			set
			{
				this.__isset.ret = true;
				this._ret = value;
			}
		}
		
		public List<FriendInfo> Friends
		{
			get
			{
				return _friends;
			}
			set
			{
				this.__isset.friends = true;
				this._friends = value;
			}
		}
		
		public FriendInfo friend_info
		{
			get
			{
				return _friend_info;
			}
			set
			{
				this.__isset.friend_info = true;
				this._friend_info = value;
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
							ret = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								// A new list replaces any existing one, and assigning it through
								// Friends raises the flag even when the count is zero.
								Friends = new List<FriendInfo>();
								Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
								// The header's Count drives the loop; for example, a count of 3
								// means three consecutive FriendInfo structs are read and added in
								// stream order.
								for (int _i0 = 0; _i0 < _list0.Count; ++_i0)
								{
									FriendInfo _elem0;
									_elem0 = new FriendInfo();
									_elem0.Read(iprot);
									Friends.Add(_elem0);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							friend_info = new FriendInfo();
							friend_info.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseFriend");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.ret) {
				field.Name = "ret";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(ret);
				oprot.WriteFieldEnd();
			}
			// An empty but non-null list is still written, as a header with count 0 and no
			// elements.
			if (Friends != null && __isset.friends) {
				field.Name = "friends";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				{
					// The count is written before the elements, so the foreach must emit exactly
					// that many structs for Read to stay aligned.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Friends.Count));
					foreach (FriendInfo _iter1 in Friends)
					{
						_iter1.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// Null is checked first because friend_info is a reference and its Write cannot be
			// called on null.
			if (friend_info != null && __isset.friend_info) {
				field.Name = "friend_info";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				friend_info.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
