/*
 * Carries one optional integer avatar ID over Thrift as field 1. The AvatarID setter raises
 * __isset.avatarID, and Read assigns through it when field 1 arrives as an I32. Write sends the
 * field only when the flag is up and ends with the Stop marker either way.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestUpdateAvatar : Thrift.Protocol.TBase
	{
		private int _avatarID;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				avatarID;
		}
		
		public RequestUpdateAvatar() {
		}
		
		public int AvatarID
		{
			get
			{
				return _avatarID;
			}
			set
			{
				this.__isset.avatarID = true;
				this._avatarID = value;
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
							AvatarID = iprot.ReadI32();
						} else { 
							// A type mismatch is skipped and not treated as an error, so AvatarID
							// and its flag keep their prior values.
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestUpdateAvatar");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// An avatar ID that was never assigned is left off the wire rather than sent as 0.
			if (__isset.avatarID) {
				field.Name = "avatarID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(AvatarID);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
