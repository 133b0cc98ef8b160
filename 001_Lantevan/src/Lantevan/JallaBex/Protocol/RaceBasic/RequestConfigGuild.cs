/*
 * Serializes a guild settings request with five optional fields: guildID, describe, isLocked,
 * iconID and gloryID, tagged 1 to 5. Each property setter stores the value and raises its matching
 * flag in __isset. Write consults those flags to decide which fields go on the wire, and Read
 * assigns through the setters, so fields present in the input end up flagged. Fields absent from
 * the input keep whatever value and flag the object already had.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestConfigGuild : Thrift.Protocol.TBase
	{
		private int _guildID;
		private string _describe;
		private bool _isLocked;
		private int _iconID;
		private int _gloryID;
		/// <summary>
		/// One flag per field; all start false, so a fresh instance writes nothing but the stop
		/// marker.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				guildID;
			public bool
				describe;
			public bool
				isLocked;
			public bool
				iconID;
			public bool
				gloryID;
		}
		
		public RequestConfigGuild() {
		}
		
		public int GuildID
		{
			get
			{
				return _guildID;
			}
			set
			{
				// The flag is raised for any value, including 0, so GuildID = 0 is still sent.
				this.__isset.guildID = true;
				this._guildID = value;
			}
		}
		
		public string Describe
		{
			get
			{
				return _describe;
			}
			set
			{
				this.__isset.describe = true;
				this._describe = value;
			}
		}
		
		public bool IsLocked
		{
			get
			{
				return _isLocked;
			}
			set
			{
				this.__isset.isLocked = true;
				this._isLocked = value;
			}
		}
		
		public int IconID
		{
			get
			{
				return _iconID;
			}
			set
			{
				this.__isset.iconID = true;
				this._iconID = value;
			}
		}
		
		public int GloryID
		{
			get
			{
				return _gloryID;
			}
			set
			{
				this.__isset.gloryID = true;
				this._gloryID = value;
			}
		}
		
		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				// The stop marker ends the loop before ReadFieldEnd, which is only called for real
				// fields.
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				// Dispatch is by numeric ID; a known ID arriving with an unexpected type is
				// skipped, leaving the property and its flag unchanged, for example field 1 sent
				// as a string.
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
						if (field.Type == Thrift.Protocol.TType.String) {
							Describe = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							IsLocked = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							IconID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							GloryID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs are skipped whole, so input carrying extra fields still parses.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestConfigGuild");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One TField instance is reused; every block overwrites Name, Type and ID before
			// WriteFieldBegin.
			field = new Thrift.Protocol.TField();
			if (__isset.guildID) {
				field.Name = "guildID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GuildID);
				oprot.WriteFieldEnd();
			}
			// A string field needs both the flag and a non-null value; Describe = null raises the
			// flag but the field is left out.
			if (Describe != null && __isset.describe) {
				field.Name = "describe";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Describe);
				oprot.WriteFieldEnd();
			}
			if (__isset.isLocked) {
				field.Name = "isLocked";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(IsLocked);
				oprot.WriteFieldEnd();
			}
			if (__isset.iconID) {
				field.Name = "iconID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(IconID);
				oprot.WriteFieldEnd();
			}
			if (__isset.gloryID) {
				field.Name = "gloryID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GloryID);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
