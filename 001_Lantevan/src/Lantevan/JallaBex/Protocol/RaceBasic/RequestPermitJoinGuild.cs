/*
 * Carries a guild ID, a user ID, a permit flag and a nested ResponseGuildInfo as optional Thrift
 * fields 1 to 4. Each setter raises its flag in __isset. Read walks the fields until the Stop
 * marker and assigns through the setters. Write emits a field only when its flag is up, so a
 * Permit that was never assigned is not sent as false. The nested struct is read and written by
 * its own Read and Write on the same protocol.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestPermitJoinGuild : Thrift.Protocol.TBase
	{
		private int _guildID;
		private int _userID;
		private bool _permit;
		private ResponseGuildInfo _guildInfo;
		/// <summary>
		/// One presence flag per field. Write checks these flags, not the values, to decide what
		/// goes on the wire.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				guildID;
			public bool
				userID;
			public bool
				permit;
			public bool
				guildInfo;
		}
		
		public RequestPermitJoinGuild() {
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
		
		public bool Permit
		{
			get
			{
				// Permit defaults to false, so only __isset.permit tells an explicit false from an
				// absent field.
				return _permit;
			}
			set
			{
				this.__isset.permit = true;
				this._permit = value;
			}
		}
		
		public ResponseGuildInfo GuildInfo
		{
			get
			{
				return _guildInfo;
			}
			set
			{
				this.__isset.guildInfo = true;
				this._guildInfo = value;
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
					case 3:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							Permit = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// Each field 4 gets a new ResponseGuildInfo, so a repeated field 4
							// replaces the earlier object and does not merge into it.
							GuildInfo = new ResponseGuildInfo();
							GuildInfo.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestPermitJoinGuild");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One TField instance serves every field. Each block sets its name, type and ID again
			// before WriteFieldBegin.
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
			if (__isset.permit) {
				field.Name = "permit";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(Permit);
				oprot.WriteFieldEnd();
			}
			// Field 4 also needs a non-null GuildInfo. Assigning null through the setter still
			// raises the flag, and such a value is left out.
			if (GuildInfo != null && __isset.guildInfo) {
				field.Name = "guildInfo";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				GuildInfo.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
