using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class UserInfo : Thrift.Protocol.TBase
	{
		private int _userId;
		private string _nickname;
		private byte _avatalType;
		private string _avatarPicVersion;
		private int _vipLevel;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				userId;
			public bool
				nickname;
			public bool
				avatalType;
			public bool
				avatarPicVersion;
			public bool
				vipLevel;
		}
		
		public UserInfo() {
		}
		
		public int userId
		{
			get
			{
				return _userId;
			}
			set
			{
				this.__isset.userId = true;
				this._userId = value;
			}
		}
		
		public string nickname
		{
			get
			{
				return _nickname;
			}
			set
			{
				this.__isset.nickname = true;
				this._nickname = value;
			}
		}
		
		public byte avatalType
		{
			get
			{
				return _avatalType;
			}
			set
			{
				this.__isset.avatalType = true;
				this._avatalType = value;
			}
		}
		
		public string avatarPicVersion
		{
			get
			{
				return _avatarPicVersion;
			}
			set
			{
				this.__isset.avatarPicVersion = true;
				this._avatarPicVersion = value;
			}
		}
		
		public int vipLevel
		{
			get
			{
				return _vipLevel;
			}
			set
			{
				this.__isset.vipLevel = true;
				this._vipLevel = value;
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
							userId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							nickname = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							avatalType = iprot.ReadByte();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.String) {
							avatarPicVersion = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							vipLevel = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UserInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.userId) {
				field.Name = "userId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(userId);
				oprot.WriteFieldEnd();
			}
			if (nickname != null && __isset.nickname) {
				field.Name = "nickname";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(nickname);
				oprot.WriteFieldEnd();
			}
			if (__isset.avatalType) {
				field.Name = "avatalType";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(avatalType);
				oprot.WriteFieldEnd();
			}
			if (avatarPicVersion != null && __isset.avatarPicVersion) {
				field.Name = "avatarPicVersion";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(avatarPicVersion);
				oprot.WriteFieldEnd();
			}
			if (__isset.vipLevel) {
				field.Name = "vipLevel";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(vipLevel);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
