/*
 * Holds a user's profile and account state as a 26-field Thrift struct with IDs 1 to 26. This
 * covers identity strings, levels, currency counts, login and VIP state, oil counts, price
 * modifiers and a nested Achievement record. Each setter raises the matching __isset flag, Read
 * fills the object through those setters as fields arrive, and Write emits flagged fields in ID
 * order. The four strings and race_record are also omitted when null. Value-type fields default to
 * 0, false or 0.0, so the flags, not the values, tell a caller whether the sender supplied a
 * field.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class UserInfo : Thrift.Protocol.TBase
	{
		/// <summary>
		/// Read and Write use these backing fields only through the properties, whose setters keep
		/// __isset in step. A value assigned straight to a backing field inside this class would be
		/// held in memory but never sent by Write, because its flag stays false.
		/// </summary>
		private int _userId;
		private string _nickname;
		/// <summary>
		/// The C# byte type limits avatalType to 0 to 255, and it is read and written as a Thrift
		/// Byte field rather than an integer.
		/// </summary>
		private byte _avatalType;
		private string _avatarPicVersion;
		private int _vipLevel;
		private string _fuid;
		private int _charm;
		private bool _firstLogin;
		private int _level;
		private int _exp;
		private int _glory;
		private int _gloryLevel;
		private int _gold;
		private int _dollar;
		/// <summary>
		/// vipRemainSeconds has the same name and type as TaskDetail.vipRemainSeconds but is a
		/// separate value. Nothing here copies between the two.
		/// </summary>
		private int _vipRemainSeconds;
		private bool _loginRewardCollected;
		private int _loginDay;
		private bool _isPurchased;
		private int _friendsCountMax;
		private Achievement _race_record;
		/// <summary>
		/// Both modifiers are doubles carried as Thrift Double fields, so fractional values such as
		/// 0.8 come back unchanged after a round trip. An unset modifier reads back as 0.0, so a
		/// caller that multiplies by it should check __isset first, or every price becomes 0.
		/// </summary>
		private double _priceModify;
		private double _goldPriceModify;
		/// <summary>
		/// oil and oilMax are independent ints, and unlimitedOil is a separate flag. No code here
		/// checks that oil stays at or below oilMax or ties either count to unlimitedOil.
		/// </summary>
		private int _oil;
		private int _oilMax;
		private bool _unlimitedOil;
		private string _mainCarGuid;
		/// <summary>
		/// There are 26 flags, one per property, declared in field-ID order. A fresh instance has
		/// all of them false, so writing it unchanged yields only the struct markers and Stop.
		/// </summary>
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
			public bool
				fuid;
			public bool
				charm;
			public bool
				firstLogin;
			public bool
				level;
			public bool
				exp;
			public bool
				glory;
			public bool
				gloryLevel;
			public bool
				gold;
			public bool
				dollar;
			public bool
				vipRemainSeconds;
			public bool
				loginRewardCollected;
			public bool
				loginDay;
			public bool
				isPurchased;
			public bool
				friendsCountMax;
			public bool
				race_record;
			public bool
				priceModify;
			public bool
				goldPriceModify;
			public bool
				oil;
			public bool
				oilMax;
			public bool
				unlimitedOil;
			public bool
				mainCarGuid;
		}
		
		public UserInfo() {
		}
		
		/// <summary>
		/// Every property in this class follows one pattern: the getter returns the backing field,
		/// and the setter stores the value and marks it present. Even an assignment of 0 or false
		/// makes Write send the field.
		/// </summary>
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
		
		/// <summary>
		/// Setting nickname to null marks it present, but Write still leaves it out, because it
		/// also tests for null.
		/// </summary>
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
		
		public string fuid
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
		
		public int charm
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
		
		/// <summary>
		/// firstLogin, loginRewardCollected, isPurchased and unlimitedOil are bools. Their flag is
		/// what separates an explicit false from one that was never set.
		/// </summary>
		public bool firstLogin
		{
			get
			{
				return _firstLogin;
			}
			set
			{
				this.__isset.firstLogin = true;
				this._firstLogin = value;
			}
		}
		
		public int level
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
		
		public int exp
		{
			get
			{
				return _exp;
			}
			set
			{
				this.__isset.exp = true;
				this._exp = value;
			}
		}
		
		public int glory
		{
			get
			{
				return _glory;
			}
			set
			{
				this.__isset.glory = true;
				this._glory = value;
			}
		}
		
		public int gloryLevel
		{
			get
			{
				return _gloryLevel;
			}
			set
			{
				this.__isset.gloryLevel = true;
				this._gloryLevel = value;
			}
		}
		
		public int gold
		{
			get
			{
				return _gold;
			}
			set
			{
				this.__isset.gold = true;
				this._gold = value;
			}
		}
		
		public int dollar
		{
			get
			{
				return _dollar;
			}
			set
			{
				this.__isset.dollar = true;
				this._dollar = value;
			}
		}
		
		public int vipRemainSeconds
		{
			get
			{
				return _vipRemainSeconds;
			}
			set
			{
				this.__isset.vipRemainSeconds = true;
				this._vipRemainSeconds = value;
			}
		}
		
		public bool loginRewardCollected
		{
			get
			{
				return _loginRewardCollected;
			}
			set
			{
				this.__isset.loginRewardCollected = true;
				this._loginRewardCollected = value;
			}
		}
		
		public int loginDay
		{
			get
			{
				return _loginDay;
			}
			set
			{
				this.__isset.loginDay = true;
				this._loginDay = value;
			}
		}
		
		public bool isPurchased
		{
			get
			{
				return _isPurchased;
			}
			set
			{
				this.__isset.isPurchased = true;
				this._isPurchased = value;
			}
		}
		
		public int friendsCountMax
		{
			get
			{
				return _friendsCountMax;
			}
			set
			{
				this.__isset.friendsCountMax = true;
				this._friendsCountMax = value;
			}
		}
		
		/// <summary>
		/// race_record is set by reference, so the caller and this object share the same
		/// Achievement instance after assignment. Write omits it when null even if the flag is set.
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
		
		public double priceModify
		{
			get
			{
				return _priceModify;
			}
			set
			{
				this.__isset.priceModify = true;
				this._priceModify = value;
			}
		}
		
		public double goldPriceModify
		{
			get
			{
				return _goldPriceModify;
			}
			set
			{
				this.__isset.goldPriceModify = true;
				this._goldPriceModify = value;
			}
		}
		
		public int oil
		{
			get
			{
				return _oil;
			}
			set
			{
				this.__isset.oil = true;
				this._oil = value;
			}
		}
		
		public int oilMax
		{
			get
			{
				return _oilMax;
			}
			set
			{
				this.__isset.oilMax = true;
				this._oilMax = value;
			}
		}
		
		public bool unlimitedOil
		{
			get
			{
				return _unlimitedOil;
			}
			set
			{
				this.__isset.unlimitedOil = true;
				this._unlimitedOil = value;
			}
		}
		
		public string mainCarGuid
		{
			get
			{
				return _mainCarGuid;
			}
			set
			{
				this.__isset.mainCarGuid = true;
				this._mainCarGuid = value;
			}
		}

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			// The loop keeps reading field headers until Stop. Fields may come in any order, and a
			// repeated ID overwrites the earlier value because the setter simply runs again.
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						// Each case stores a value only when the wire type matches. For example, a
						// userId sent as I64 is skipped, leaving userId at 0 and __isset.userId
						// false, so a caller cannot mistake it for a real id of 0 if it checks the
						// flag.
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
						// Only a Byte-typed field is accepted for ID 3. An I32 under the same ID
						// is skipped, so avatalType stays at its prior value and flag.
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
					case 6:
						if (field.Type == Thrift.Protocol.TType.String) {
							fuid = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							charm = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							firstLogin = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == Thrift.Protocol.TType.I32) {
							level = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == Thrift.Protocol.TType.I32) {
							exp = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == Thrift.Protocol.TType.I32) {
							glory = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == Thrift.Protocol.TType.I32) {
							gloryLevel = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						if (field.Type == Thrift.Protocol.TType.I32) {
							gold = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 14:
						if (field.Type == Thrift.Protocol.TType.I32) {
							dollar = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 15:
						if (field.Type == Thrift.Protocol.TType.I32) {
							vipRemainSeconds = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 16:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							loginRewardCollected = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 17:
						if (field.Type == Thrift.Protocol.TType.I32) {
							loginDay = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 18:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							isPurchased = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 19:
						if (field.Type == Thrift.Protocol.TType.I32) {
							friendsCountMax = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 20:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// A new Achievement is built for each field 20. It reads its own
							// nested fields up to its own Stop marker before this loop resumes
							// with the next outer field, so the nested Stop does not end
							// UserInfo's loop.
							race_record = new Achievement();
							race_record.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 21:
						if (field.Type == Thrift.Protocol.TType.Double) {
							// priceModify and goldPriceModify accept only Double. An integer-typed
							// field under ID 21 or 22 is skipped, not converted.
							priceModify = iprot.ReadDouble();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 22:
						if (field.Type == Thrift.Protocol.TType.Double) {
							goldPriceModify = iprot.ReadDouble();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 23:
						if (field.Type == Thrift.Protocol.TType.I32) {
							oil = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 24:
						if (field.Type == Thrift.Protocol.TType.I32) {
							oilMax = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 25:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							unlimitedOil = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 26:
						if (field.Type == Thrift.Protocol.TType.String) {
							mainCarGuid = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default: 
						// IDs outside 1 to 26, such as those from a sender with more fields, are
						// skipped whole, including any nested structs or lists they contain.
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// ReadFieldEnd closes every field, whether it was stored or skipped, so the stream
				// stays aligned for the next header.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UserInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One field descriptor is refilled for every field. Name, Type and ID are all
			// reassigned before each WriteFieldBegin, so nothing carries over from the previous
			// field.
			field = new Thrift.Protocol.TField();
			if (__isset.userId) {
				field.Name = "userId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(userId);
				oprot.WriteFieldEnd();
			}
			// The string fields (nickname, avatarPicVersion, fuid, mainCarGuid) need both a set
			// flag and a non-null value. An empty string passes both checks and is written.
			if (nickname != null && __isset.nickname) {
				field.Name = "nickname";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(nickname);
				oprot.WriteFieldEnd();
			}
			// avatalType is written with WriteByte to match the Byte type that Read expects for ID
			// 3. Changing either side alone would make the other skip the field.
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
			if (fuid != null && __isset.fuid) {
				field.Name = "fuid";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(fuid);
				oprot.WriteFieldEnd();
			}
			if (__isset.charm) {
				field.Name = "charm";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(charm);
				oprot.WriteFieldEnd();
			}
			// Bool fields are written whenever flagged, so an explicit false reaches the receiver
			// as a value rather than as an absent field.
			if (__isset.firstLogin) {
				field.Name = "firstLogin";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(firstLogin);
				oprot.WriteFieldEnd();
			}
			if (__isset.level) {
				field.Name = "level";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(level);
				oprot.WriteFieldEnd();
			}
			if (__isset.exp) {
				field.Name = "exp";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 10;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(exp);
				oprot.WriteFieldEnd();
			}
			if (__isset.glory) {
				field.Name = "glory";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 11;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(glory);
				oprot.WriteFieldEnd();
			}
			if (__isset.gloryLevel) {
				field.Name = "gloryLevel";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 12;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(gloryLevel);
				oprot.WriteFieldEnd();
			}
			if (__isset.gold) {
				field.Name = "gold";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 13;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(gold);
				oprot.WriteFieldEnd();
			}
			if (__isset.dollar) {
				field.Name = "dollar";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 14;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(dollar);
				oprot.WriteFieldEnd();
			}
			if (__isset.vipRemainSeconds) {
				field.Name = "vipRemainSeconds";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 15;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(vipRemainSeconds);
				oprot.WriteFieldEnd();
			}
			if (__isset.loginRewardCollected) {
				field.Name = "loginRewardCollected";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 16;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(loginRewardCollected);
				oprot.WriteFieldEnd();
			}
			if (__isset.loginDay) {
				field.Name = "loginDay";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 17;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(loginDay);
				oprot.WriteFieldEnd();
			}
			if (__isset.isPurchased) {
				field.Name = "isPurchased";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 18;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(isPurchased);
				oprot.WriteFieldEnd();
			}
			if (__isset.friendsCountMax) {
				field.Name = "friendsCountMax";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 19;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(friendsCountMax);
				oprot.WriteFieldEnd();
			}
			// The nested Achievement writes its own struct markers and Stop between this field's
			// begin and end markers.
			if (race_record != null && __isset.race_record) {
				field.Name = "race_record";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 20;
				oprot.WriteFieldBegin(field);
				race_record.Write(oprot);
				oprot.WriteFieldEnd();
			}
			// Both doubles are written whenever flagged, including 0.0.
			if (__isset.priceModify) {
				field.Name = "priceModify";
				field.Type = Thrift.Protocol.TType.Double;
				field.ID = 21;
				oprot.WriteFieldBegin(field);
				oprot.WriteDouble(priceModify);
				oprot.WriteFieldEnd();
			}
			if (__isset.goldPriceModify) {
				field.Name = "goldPriceModify";
				field.Type = Thrift.Protocol.TType.Double;
				field.ID = 22;
				oprot.WriteFieldBegin(field);
				oprot.WriteDouble(goldPriceModify);
				oprot.WriteFieldEnd();
			}
			if (__isset.oil) {
				field.Name = "oil";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 23;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(oil);
				oprot.WriteFieldEnd();
			}
			if (__isset.oilMax) {
				field.Name = "oilMax";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 24;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(oilMax);
				oprot.WriteFieldEnd();
			}
			// unlimitedOil is written on its own flag alone. oil and oilMax are sent or omitted
			// independently of it.
			if (__isset.unlimitedOil) {
				field.Name = "unlimitedOil";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 25;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(unlimitedOil);
				oprot.WriteFieldEnd();
			}
			// mainCarGuid is the last field by ID. It, too, is omitted when null even if flagged.
			if (mainCarGuid != null && __isset.mainCarGuid) {
				field.Name = "mainCarGuid";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 26;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(mainCarGuid);
				oprot.WriteFieldEnd();
			}
			// The Stop marker ends the struct, and the reader's loop relies on it to stop reading
			// field headers.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
