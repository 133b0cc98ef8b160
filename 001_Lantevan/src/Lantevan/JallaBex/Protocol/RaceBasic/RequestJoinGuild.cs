/*
 * Serializes a guild join request with an optional i32 guild ID (field 1) and an optional nested
 * FriendInfo applicant (field 2). Setters raise flags in __isset; Write emits flagged fields in ID
 * order, and Read assigns through the setters, handing the nested struct to FriendInfo's own Read
 * and Write on the same protocol.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestJoinGuild : Thrift.Protocol.TBase
	{
		private int _guildID;
		private FriendInfo _applicant;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				guildID;
			public bool
				applicant;
		}
		
		public RequestJoinGuild() {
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
		
		public FriendInfo Applicant
		{
			get
			{
				return _applicant;
			}
			set
			{
				this.__isset.applicant = true;
				this._applicant = value;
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
				// Dispatch is by ID; a mismatched type on either field is skipped.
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
						// Each field 2 gets a new FriendInfo, so a repeated field 2 replaces the
						// earlier applicant rather than merging into it.
						if (field.Type == Thrift.Protocol.TType.Struct) {
							Applicant = new FriendInfo();
							Applicant.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestJoinGuild");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// GuildID is emitted whenever assigned, 0 included.
			if (__isset.guildID) {
				field.Name = "guildID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GuildID);
				oprot.WriteFieldEnd();
			}
			// Applicant needs both its flag and a non-null value; Applicant = null leaves field 2
			// out of the output.
			if (Applicant != null && __isset.applicant) {
				field.Name = "applicant";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				Applicant.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
