/*
 * Carries one optional nested FriendInfo as Thrift field 1. Read builds a new FriendInfo and lets
 * it read its own fields from the same protocol. Write hands the protocol to FriendInfo.Write
 * between the field header and end, so FriendInfo owns the layout of the nested struct.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponseApproveFriend : Thrift.Protocol.TBase
	{
		private FriendInfo _friendDetail;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				friendDetail;
		}
		
		public ResponseApproveFriend() {
		}
		
		public FriendInfo FriendDetail
		{
			get
			{
				return _friendDetail;
			}
			set
			{
				this.__isset.friendDetail = true;
				this._friendDetail = value;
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
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// The new object is stored through the setter before its Read runs, so
							// the flag is already up even if that nested read throws.
							FriendDetail = new FriendInfo();
							FriendDetail.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseApproveFriend");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Needs both a non-null FriendDetail and the flag. A flagged null is left off the
			// wire.
			if (FriendDetail != null && __isset.friendDetail) {
				field.Name = "friendDetail";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				FriendDetail.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
