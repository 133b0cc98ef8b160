/*
 * Carries a guild ID and a user ID as optional I32 Thrift fields 1 and 2. Each setter raises its
 * own __isset flag. Read takes fields in whatever order they arrive and assigns through the
 * setters. Write sends the flagged fields in ID order and then Stop, so assigning only one ID
 * sends just that field.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestQuitGuild : Thrift.Protocol.TBase
	{
		private int _guildID;
		private int _userID;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				guildID;
			public bool
				userID;
		}
		
		public RequestQuitGuild() {
		}
		
		public int GuildID
		{
			get
			{
				return _guildID;
			}
			set
			{
				this.__isset.guildID = true;
				this._guildID = value;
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
				// Fields are matched by ID, not by position, so field 2 arriving before field 1 is
				// read the same way. A repeated ID overwrites the earlier value.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							GuildID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestQuitGuild");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// The single TField is reused. Field 1 is finished with WriteFieldEnd before its name,
			// type and ID are replaced for field 2.
			field = new Thrift.Protocol.TField();
			if (__isset.guildID) {
				field.Name = "guildID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GuildID);
				oprot.WriteFieldEnd();
			}
			if (__isset.userID) {
				field.Name = "userID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(UserID);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
