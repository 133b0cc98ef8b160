/*
 * Carries nine values, including two strings and a bool, as a Thrift struct with IDs 1 to 9. Each
 * setter raises its __isset flag. Read decodes a field only when its wire type matches, and Write
 * sends flagged fields in ID order; the two string fields also need a non-null value. The C#
 * properties are capitalised, while the flags and the names written on the wire are lowercase.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceChallenge
{
	[Serializable]
	public class SimpleChallegeBean : Thrift.Protocol.TBase
	{
		private int _userId;
		private string _userName;
		private int _rank;
		private int _level;
		private string _fuid;
		private int _charm;
		private int _avatarPlayerId;
		private int _lifetime;
		private bool _isVip;
		/// <summary>
		/// Presence flags named after the wire fields, not after the capitalised properties that
		/// set them.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				userId;
			public bool
				userName;
			public bool
				rank;
			public bool
				level;
			public bool
				fuid;
			public bool
				charm;
			public bool
				avatarPlayerId;
			public bool
				lifetime;
			public bool
				isVip;
		}
		
		public SimpleChallegeBean() {
		}
		
		/// <summary>
		/// Setting any property, even to its default, marks it present; for example, UserId = 0 is
		/// later written as ID 1 with value 0.
		/// </summary>
		public int UserId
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
		
		public string UserName
		{
			get
			{
				return _userName;
			}
			set
			{
				this.__isset.userName = true;
				this._userName = value;
			}
		}
		
		public int Rank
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
		
		public int Level
		{
			get
			{
				return _level;
			}
			set
			{
				this.__isset.level = true;
				this._level = value;
			}
		}
		
		public string Fuid
		{
			get
			{
				return _fuid;
			}
			set
			{
				this.__isset.fuid = true;
				this._fuid = value;
			}
		}
		
		public int Charm
		{
			get
			{
				return _charm;
			}
			set
			{
				this.__isset.charm = true;
				this._charm = value;
			}
		}

		public int AvatarPlayerId
		{
			get
			{
				return _avatarPlayerId;
			}
			set
			{
				this.__isset.avatarPlayerId = true;
				this._avatarPlayerId = value;
			}
		}

		public int Lifetime
		{
			get
			{
				return _lifetime;
			}
			set
			{
				this.__isset.lifetime = true;
				this._lifetime = value;
			}
		}

		public bool IsVip
		{
			get
			{
				return _isVip;
			}
			set
			{
				this.__isset.isVip = true;
				this._isVip = value;
			}
		}

		/// <summary>
		/// Reads headers until Stop. Fields 2 and 5 expect String and field 9 expects Bool, while
		/// the others expect I32; any mismatch or unknown ID is skipped and leaves that property
		/// unflagged.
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
							UserId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						// Only a String-typed field 2 is accepted. A field 2 of another type is
						// skipped and UserName keeps its prior value.
						if (field.Type == Thrift.Protocol.TType.String) {
							UserName = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Rank = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Level = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.String) {
							Fuid = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Charm = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							AvatarPlayerId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Lifetime = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						// Field 9 is the only Bool. It is read with ReadBool, and a value sent as
						// I32 is skipped instead.
						if (field.Type == Thrift.Protocol.TType.Bool) {
							IsVip = iprot.ReadBool();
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
		
		/// <summary>
		/// Traced case: after UserId = 7 and IsVip = false, the output is ID 1 as I32 7, then ID 9
		/// as Bool false, then Stop. A false bool is still sent because only its flag is checked.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SimpleChallegeBean");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// A single TField is reused for every header; Name, Type and ID are reset before each
			// write.
			field = new Thrift.Protocol.TField();
			if (__isset.userId) {
				field.Name = "userId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(UserId);
				oprot.WriteFieldEnd();
			}
			// The string fields need both a non-null value and their flag, because setting
			// UserName = null still raises the flag.
			if (UserName != null && __isset.userName) {
				field.Name = "userName";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(UserName);
				oprot.WriteFieldEnd();
			}
			if (__isset.rank) {
				field.Name = "rank";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Rank);
				oprot.WriteFieldEnd();
			}
			if (__isset.level) {
				field.Name = "level";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Level);
				oprot.WriteFieldEnd();
			}
			// Same guard as userName: a null Fuid is left out even when flagged.
			if (Fuid != null && __isset.fuid) {
				field.Name = "fuid";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Fuid);
				oprot.WriteFieldEnd();
			}
			if (__isset.charm) {
				field.Name = "charm";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Charm);
				oprot.WriteFieldEnd();
			}
			if (__isset.avatarPlayerId) {
				field.Name = "avatarPlayerId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(AvatarPlayerId);
				oprot.WriteFieldEnd();
			}
			if (__isset.lifetime) {
				field.Name = "lifetime";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Lifetime);
				oprot.WriteFieldEnd();
			}
			// Checks only the flag, so IsVip = false is written whenever it was assigned.
			if (__isset.isVip) {
				field.Name = "isVip";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(IsVip);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
