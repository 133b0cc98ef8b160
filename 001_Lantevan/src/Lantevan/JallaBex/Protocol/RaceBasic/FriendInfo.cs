/*
 * Describes a player profile as twenty-five optional Thrift fields with IDs 1 to 25: sixteen ints,
 * five strings, a byte, two bools and one nested struct. Each setter raises the matching __isset
 * flag. Read assigns through those setters until the Stop marker. Write emits fields in ascending
 * ID order, sending value types whenever flagged, and strings and the nested struct only when
 * flagged and non-null. Read and Write must stay aligned field by field on ID and wire type, or
 * the other side skips the values.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class FriendInfo : Thrift.Protocol.TBase
	{
		private int _userID;
		private string _name;
		private byte _avatarID;
		private string _custom;
		private int _level;
		private int _score;
		private int _onlineStatus;
		private string _playerName;
		private int _position;
		private int _carID;
		private bool _isMaxLevel;
		private int _glory_level;
		private string _country_code;
		private string _picurl;
		private int _vip_level;
		private int _vip_duration_seconds;
		private int _garage_experience;
		private int _friends_count;
		private int _friends_count_max;
		private int _cars_count;
		private int _club_prestige;
		private int _club_rank;
		private int _glory_rank;
		private bool _is_king;
		/// <summary>
		/// Nested struct stored by reference. It is read and written through its own Read and
		/// Write.
		/// </summary>
		private Achievement _race_record;
		/// <summary>
		/// One flag per field. Flag names are always lowercase or snake_case, so they can differ in
		/// case from their properties, for example userID against UserID.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				userID;
			public bool
				name;
			public bool
				avatarID;
			public bool
				custom;
			public bool
				level;
			public bool
				score;
			public bool
				onlineStatus;
			public bool
				playerName;
			public bool
				position;
			public bool
				carID;
			public bool
				isMaxLevel;
			public bool
				glory_level;
			public bool
				country_code;
			public bool
				picurl;
			public bool
				vip_level;
			public bool
				vip_duration_seconds;
			public bool
				garage_experience;
			public bool
				friends_count;
			public bool
				friends_count_max;
			public bool
				cars_count;
			public bool
				club_prestige;
			public bool
				club_rank;
			public bool
				glory_rank;
			public bool
				is_king;
			public bool
				race_record;
		}
		
		public FriendInfo() {
		}
		
		/// <summary>
		/// Properties for fields 1 to 11 use PascalCase names, while fields 12 to 25 keep their
		/// wire names as they stand. Either way, each setter raises its flag.
		/// </summary>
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
		
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				this.__isset.name = true;
				this._name = value;
			}
		}
		
		/// <summary>
		/// Stored as a C# byte and sent as a Thrift Byte, so it holds only 0 to 255.
		/// </summary>
		public byte AvatarID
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
		
		public string Custom
		{
			get
			{
				return _custom;
			}
			set
			{
				this.__isset.custom = true;
				this._custom = value;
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
		
		public int Score
		{
			get
			{
				return _score;
			}
			set
			{
				this.__isset.score = true;
				this._score = value;
			}
		}
		
		public int OnlineStatus
		{
			get
			{
				return _onlineStatus;
			}
			set
			{
				this.__isset.onlineStatus = true;
				this._onlineStatus = value;
			}
		}
		
		public string PlayerName
		{
			get
			{
				return _playerName;
			}
			set
			{
				this.__isset.playerName = true;
				this._playerName = value;
			}
		}
		
		public int Position
		{
			get
			{
				return _position;
			}
			set
			{
				this.__isset.position = true;
				this._position = value;
			}
		}
		
		public int CarID
		{
			get
			{
				return _carID;
			}
			set
			{
				this.__isset.carID = true;
				this._carID = value;
			}
		}
		
		/// <summary>
		/// Assigning false still raises the flag, and Write then sends false explicitly.
		/// </summary>
		public bool IsMaxLevel
		{
			get
			{
				return _isMaxLevel;
			}
			set
			{
				this.__isset.isMaxLevel = true;
				this._isMaxLevel = value;
			}
		}
		
		public int glory_level
		{
			get
			{
				return _glory_level;
			}
			set
			{
				this.__isset.glory_level = true;
				this._glory_level = value;
			}
		}
		
		public string country_code
		{
			get
			{
				return _country_code;
			}
			set
			{
				this.__isset.country_code = true;
				this._country_code = value;
			}
		}
		
		public string picurl
		{
			get
			{
				return _picurl;
			}
			set
			{
				this.__isset.picurl = true;
				this._picurl = value;
			}
		}
		
		public int vip_level
		{
			get
			{
				return _vip_level;
			}
			set
			{
				this.__isset.vip_level = true;
				this._vip_level = value;
			}
		}
		
		public int vip_duration_seconds
		{
			get
			{
				return _vip_duration_seconds;
			}
			set
			{
				this.__isset.vip_duration_seconds = true;
				this._vip_duration_seconds = value;
			}
		}
		
		public int garage_experience
		{
			get
			{
				return _garage_experience;
			}
			set
			{
				this.__isset.garage_experience = true;
				this._garage_experience = value;
			}
		}
		
		public int friends_count
		{
			get
			{
				return _friends_count;
			}
			set
			{
				this.__isset.friends_count = true;
				this._friends_count = value;
			}
		}
		
		public int friends_count_max
		{
			get
			{
				return _friends_count_max;
			}
			set
			{
				this.__isset.friends_count_max = true;
				this._friends_count_max = value;
			}
		}
		
		public int cars_count
		{
			get
			{
				return _cars_count;
			}
			set
			{
				this.__isset.cars_count = true;
				this._cars_count = value;
			}
		}
		
		public int club_prestige
		{
			get
			{
				return _club_prestige;
			}
			set
			{
				this.__isset.club_prestige = true;
				this._club_prestige = value;
			}
		}
		
		public int club_rank
		{
			get
			{
				return _club_rank;
			}
			set
			{
				this.__isset.club_rank = true;
				this._club_rank = value;
			}
		}
		
		public int glory_rank
		{
			get
			{
				return _glory_rank;
			}
			set
			{
				this.__isset.glory_rank = true;
				this._glory_rank = value;
			}
		}
		
		public bool is_king
		{
			get
			{
				return _is_king;
			}
			set
			{
				this.__isset.is_king = true;
				this._is_king = value;
			}
		}
		
		/// <summary>
		/// Assigning an object stores the reference, so later changes to it show up in the next
		/// Write. Assigning null raises the flag, but nothing is sent.
		/// </summary>
		public Achievement race_record
		{
			get
			{
				return _race_record;
			}
			set
			{
				this.__isset.race_record = true;
				this._race_record = value;
			}
		}

		/// <summary>
		/// Loops over incoming fields until Stop, dispatching on ID. Each case accepts only its
		/// declared wire type. Anything else, and any ID outside 1 to 25, is skipped whole so the
		/// stream stays aligned.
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
						// Field 1 needs I32. A mismatched type leaves UserID and its flag as they
						// were.
						if (field.Type == Thrift.Protocol.TType.I32) {
							UserID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							// Strings for fields 2, 4, 8, 13 and 14 are read the same way. An
							// empty string counts as present and raises the flag.
							Name = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							// Field 3 must arrive as Byte. A wider integer in this slot is
							// skipped, not narrowed.
							AvatarID = iprot.ReadByte();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.String) {
							Custom = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Level = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Score = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							OnlineStatus = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.String) {
							PlayerName = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Position = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == Thrift.Protocol.TType.I32) {
							CarID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							// Fields 11 and 24 are the only Bool fields. They are accepted only
							// with the Bool wire type.
							IsMaxLevel = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// Fields 12 and 15 to 23 are plain I32 values and follow the same
							// accept-or-skip rule.
							glory_level = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						if (field.Type == Thrift.Protocol.TType.String) {
							country_code = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 14:
						if (field.Type == Thrift.Protocol.TType.String) {
							picurl = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 15:
						if (field.Type == Thrift.Protocol.TType.I32) {
							vip_level = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 16:
						if (field.Type == Thrift.Protocol.TType.I32) {
							vip_duration_seconds = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 17:
						if (field.Type == Thrift.Protocol.TType.I32) {
							garage_experience = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 18:
						if (field.Type == Thrift.Protocol.TType.I32) {
							friends_count = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 19:
						if (field.Type == Thrift.Protocol.TType.I32) {
							friends_count_max = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 20:
						if (field.Type == Thrift.Protocol.TType.I32) {
							cars_count = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 21:
						if (field.Type == Thrift.Protocol.TType.I32) {
							club_prestige = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 22:
						if (field.Type == Thrift.Protocol.TType.I32) {
							club_rank = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 23:
						if (field.Type == Thrift.Protocol.TType.I32) {
							glory_rank = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 24:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							is_king = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 25:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// A new object is created on each occurrence, replacing any previous
							// one. It reads its own fields up to its own Stop, and then the outer
							// loop resumes with FriendInfo's next field.
							race_record = new Achievement();
							race_record.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default: 
						// Unknown IDs are skipped whole, nested content included. This lets the
						// reader get past fields it does not know.
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		/// <summary>
		/// Writes flagged fields in ascending ID order, 1 to 25, reusing one TField and overwriting
		/// its name, type and ID before each write. The closing Stop marker ends the struct.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FriendInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Value-type fields are sent on their flag alone, so a flagged 0 or false still goes
			// out.
			if (__isset.userID) {
				field.Name = "userID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(UserID);
				oprot.WriteFieldEnd();
			}
			// Strings need a raised flag and a non-null value. A flagged null is omitted, and a
			// reader sees it as absent.
			if (Name != null && __isset.name) {
				field.Name = "name";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Name);
				oprot.WriteFieldEnd();
			}
			// Written as a Thrift Byte to match the Byte check for field 3 in Read.
			if (__isset.avatarID) {
				field.Name = "avatarID";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(AvatarID);
				oprot.WriteFieldEnd();
			}
			if (Custom != null && __isset.custom) {
				field.Name = "custom";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Custom);
				oprot.WriteFieldEnd();
			}
			if (__isset.level) {
				field.Name = "level";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Level);
				oprot.WriteFieldEnd();
			}
			if (__isset.score) {
				field.Name = "score";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Score);
				oprot.WriteFieldEnd();
			}
			if (__isset.onlineStatus) {
				field.Name = "onlineStatus";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(OnlineStatus);
				oprot.WriteFieldEnd();
			}
			if (PlayerName != null && __isset.playerName) {
				field.Name = "playerName";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(PlayerName);
				oprot.WriteFieldEnd();
			}
			if (__isset.position) {
				field.Name = "position";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Position);
				oprot.WriteFieldEnd();
			}
			if (__isset.carID) {
				field.Name = "carID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 10;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(CarID);
				oprot.WriteFieldEnd();
			}
			// Bool fields are written with WriteBool under the Bool type, matching Read's type
			// check for IDs 11 and 24.
			if (__isset.isMaxLevel) {
				field.Name = "isMaxLevel";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 11;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(IsMaxLevel);
				oprot.WriteFieldEnd();
			}
			if (__isset.glory_level) {
				field.Name = "glory_level";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 12;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(glory_level);
				oprot.WriteFieldEnd();
			}
			if (country_code != null && __isset.country_code) {
				field.Name = "country_code";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 13;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(country_code);
				oprot.WriteFieldEnd();
			}
			if (picurl != null && __isset.picurl) {
				field.Name = "picurl";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 14;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(picurl);
				oprot.WriteFieldEnd();
			}
			if (__isset.vip_level) {
				field.Name = "vip_level";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 15;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(vip_level);
				oprot.WriteFieldEnd();
			}
			if (__isset.vip_duration_seconds) {
				field.Name = "vip_duration_seconds";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 16;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(vip_duration_seconds);
				oprot.WriteFieldEnd();
			}
			if (__isset.garage_experience) {
				field.Name = "garage_experience";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 17;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(garage_experience);
				oprot.WriteFieldEnd();
			}
			if (__isset.friends_count) {
				field.Name = "friends_count";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 18;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(friends_count);
				oprot.WriteFieldEnd();
			}
			if (__isset.friends_count_max) {
				field.Name = "friends_count_max";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 19;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(friends_count_max);
				oprot.WriteFieldEnd();
			}
			if (__isset.cars_count) {
				field.Name = "cars_count";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 20;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(cars_count);
				oprot.WriteFieldEnd();
			}
			if (__isset.club_prestige) {
				field.Name = "club_prestige";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 21;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(club_prestige);
				oprot.WriteFieldEnd();
			}
			if (__isset.club_rank) {
				field.Name = "club_rank";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 22;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(club_rank);
				oprot.WriteFieldEnd();
			}
			if (__isset.glory_rank) {
				field.Name = "glory_rank";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 23;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(glory_rank);
				oprot.WriteFieldEnd();
			}
			if (__isset.is_king) {
				field.Name = "is_king";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 24;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(is_king);
				oprot.WriteFieldEnd();
			}
			// The nested struct is written between WriteFieldBegin and WriteFieldEnd and emits its
			// own Stop marker. It is sent only when it is non-null and flagged.
			if (race_record != null && __isset.race_record) {
				field.Name = "race_record";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 25;
				oprot.WriteFieldBegin(field);
				race_record.Write(oprot);
				oprot.WriteFieldEnd();
			}
			// Closes the outer struct after all optional fields. A reader's loop ends on this
			// Stop.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
