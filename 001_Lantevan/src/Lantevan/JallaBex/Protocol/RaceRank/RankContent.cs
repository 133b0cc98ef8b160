/*
 * Four Apache Thrift structs for race ranking data. RankBean is a flat record. RankBeanSameTime
 * wraps a list of RankBeans. RankRacingDetail holds int-keyed maps of those lists plus other
 * per-key maps. ReqJoinRank is a small five-field record. Every class keeps private backing fields
 * behind properties whose setters raise a matching flag in a public Isset struct. Write emits only
 * flagged fields, and only non-null ones for references, in ascending field-ID order, then a stop
 * marker. Read loops over incoming field headers until that stop marker, assigning through the
 * setters so the flags come back raised. Nested structs are handled by calling the inner type's
 * own Read or Write on the same protocol, so each call must start where a struct begins and
 * consumes exactly through its own stop marker.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Lantevan.Jallabex.Protocol.RaceRank
{
	/// <summary>
	/// A flat record of thirteen values carried under wire IDs 1 to 13. Each ID has one expected
	/// Thrift type: I32, String, Byte or I16.
	/// </summary>
	[Serializable]
	public class RankBean : Thrift.Protocol.TBase
	{
		/// <summary>
		/// The shown code touches these backing fields only through the properties, including
		/// inside Read, so every assignment also raises the matching __isset flag.
		/// </summary>
		private int _userID;
		private string _name;
		private int _wholeTime;
		private string _replayID;
		private byte _avatarID;
		private short _gloryLevel;
		/// <summary>
		/// _carID (short, wire ID 7) and _carId (string, wire ID 11) are separate values whose
		/// names differ only by letter case. Read and Write keep them apart by ID and type.
		/// </summary>
		private short _carID;
		private string _avatarURL;
		private string _country;
		private byte _vipLevel;
		private string _carId;
		private int _carCareerLevel;
		private int _level;
		/// <summary>
		/// No property setter ever lowers a flag. Because this is a public field, writing false
		/// here directly is the only shown way to drop a value from Write once it has been set.
		/// </summary>
		public Isset __isset;
		/// <summary>
		/// One bool per field, all false by default. A freshly constructed RankBean therefore
		/// writes only the struct header and the stop marker.
		/// </summary>
		[Serializable]
		public struct Isset {
			public bool
				userID;
			public bool
				name;
			public bool
				wholeTime;
			public bool
				replayID;
			public bool
				avatarID;
			public bool
				gloryLevel;
			public bool
				carID;
			public bool
				avatarURL;
			public bool
				country;
			public bool
				vipLevel;
			public bool
				carId;
			public bool
				carCareerLevel;
			public bool
				level;
		}
		
		/// <summary>
		/// Leaves every value at its default and every flag false. Nothing is sent until a property
		/// is assigned or Read fills it.
		/// </summary>
		public RankBean() {
		}
		
		public int UserID
		{
			get
			{
				return _userID;
			}
			// Any assignment raises the flag, including 0. For value-type fields Write then sends
			// the value even when it equals the default, so UserID = 0 still goes out as field 1.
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
			// Assigning null still raises the flag, but Write also checks for null, so a null Name
			// is left out of the output.
			set
			{
				this.__isset.name = true;
				this._name = value;
			}
		}
		
		public int WholeTime
		{
			get
			{
				return _wholeTime;
			}
			set
			{
				this.__isset.wholeTime = true;
				this._wholeTime = value;
			}
		}
		
		public string ReplayID
		{
			get
			{
				return _replayID;
			}
			set
			{
				this.__isset.replayID = true;
				this._replayID = value;
			}
		}
		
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
		
		public short GloryLevel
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
		
		public short CarID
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
		
		public string AvatarURL
		{
			get
			{
				return _avatarURL;
			}
			set
			{
				this.__isset.avatarURL = true;
				this._avatarURL = value;
			}
		}
		
		public string Country
		{
			get
			{
				return _country;
			}
			set
			{
				this.__isset.country = true;
				this._country = value;
			}
		}
		
		public byte VipLevel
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

		/// <summary>
		/// Distinct from CarID above: this one is a string on wire ID 11, while CarID is a short on
		/// ID 7.
		/// </summary>
		public string CarId
		{
			get
			{
				return _carId;
			}
			set
			{
				this.__isset.carId = true;
				this._carId = value;
			}
		}

		public int CarCareerLevel
		{
			get
			{
				return _carCareerLevel;
			}
			set
			{
				this.__isset.carCareerLevel = true;
				this._carCareerLevel = value;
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

		/// <summary>
		/// Reads fields in whatever order they arrive until a Stop-typed header. A known ID is
		/// accepted only with its expected wire type. A mismatched type or an unknown ID is
		/// consumed by TProtocolUtil.Skip and leaves the property and its flag untouched. Fields
		/// absent from the input keep whatever this instance already held, so calling Read on a
		/// reused object mixes old and new values.
		/// </summary>
		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				// The stop header has no body and no matching ReadFieldEnd, so the loop must exit
				// here before the switch.
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				// If the same ID appears twice, the later assignment overwrites the earlier one.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// Going through the setter marks userID as present, so a
							// read-then-write round trip sends back exactly the fields that were
							// received with the right types.
							UserID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							Name = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							WholeTime = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.String) {
							ReplayID = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							AvatarID = iprot.ReadByte();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I16) {
							GloryLevel = iprot.ReadI16();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I16) {
							CarID = iprot.ReadI16();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.String) {
							AvatarURL = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == Thrift.Protocol.TType.String) {
							Country = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							VipLevel = iprot.ReadByte();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == Thrift.Protocol.TType.String) {
							CarId = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == Thrift.Protocol.TType.I32) {
							CarCareerLevel = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Level = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs are skipped whole, including nested structs or collections, so
					// the stream stays aligned on the next field header.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// Called for skipped fields as well as read ones, so every field header read above
				// gets its matching end.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		/// <summary>
		/// Writes the struct header and then each flagged field in ascending ID order, 1 through
		/// 13. The stop marker at the end is what terminates the Read loop on the receiving side.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RankBean");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One TField instance is reused for every field. Each block overwrites Name, Type and
			// ID before WriteFieldBegin uses them.
			field = new Thrift.Protocol.TField();
			// Value-type fields are gated only by their flag. Example: with UserID set to 5 and
			// nothing else set, the output is field 1 (I32 5) followed by the stop marker.
			if (__isset.userID) {
				field.Name = "userID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(UserID);
				oprot.WriteFieldEnd();
			}
			// Reference fields need both conditions: the flag alone is not enough because a setter
			// may have stored null.
			if (Name != null && __isset.name) {
				field.Name = "name";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Name);
				oprot.WriteFieldEnd();
			}
			if (__isset.wholeTime) {
				field.Name = "wholeTime";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(WholeTime);
				oprot.WriteFieldEnd();
			}
			if (ReplayID != null && __isset.replayID) {
				field.Name = "replayID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(ReplayID);
				oprot.WriteFieldEnd();
			}
			if (__isset.avatarID) {
				field.Name = "avatarID";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(AvatarID);
				oprot.WriteFieldEnd();
			}
			if (__isset.gloryLevel) {
				field.Name = "gloryLevel";
				field.Type = Thrift.Protocol.TType.I16;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI16(GloryLevel);
				oprot.WriteFieldEnd();
			}
			if (__isset.carID) {
				field.Name = "carID";
				field.Type = Thrift.Protocol.TType.I16;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI16(CarID);
				oprot.WriteFieldEnd();
			}
			if (AvatarURL != null && __isset.avatarURL) {
				field.Name = "avatarURL";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(AvatarURL);
				oprot.WriteFieldEnd();
			}
			if (Country != null && __isset.country) {
				field.Name = "country";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Country);
				oprot.WriteFieldEnd();
			}
			if (__isset.vipLevel) {
				field.Name = "vipLevel";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 10;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(VipLevel);
				oprot.WriteFieldEnd();
			}
			if (CarId != null && __isset.carId) {
				field.Name = "carId";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 11;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(CarId);
				oprot.WriteFieldEnd();
			}
			if (__isset.carCareerLevel) {
				field.Name = "carCareerLevel";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 12;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(CarCareerLevel);
				oprot.WriteFieldEnd();
			}
			if (__isset.level) {
				field.Name = "level";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 13;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Level);
				oprot.WriteFieldEnd();
			}
			// Written even when no field was emitted, so an empty struct still reads back cleanly.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Builds a debug string from the properties regardless of the __isset flags, so unset ints
		/// show 0 and null strings append nothing. The text stops after VipLevel, so CarId,
		/// CarCareerLevel and Level do not appear.
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("RankBean(");
			__sb.Append("UserID: ");
			__sb.Append(UserID);
			__sb.Append(",Name: ");
			__sb.Append(Name);
			__sb.Append(",WholeTime: ");
			__sb.Append(WholeTime);
			__sb.Append(",ReplayID: ");
			__sb.Append(ReplayID);
			__sb.Append(",AvatarID: ");
			__sb.Append(AvatarID);
			__sb.Append(",GloryLevel: ");
			__sb.Append(GloryLevel);
			__sb.Append(",CarID: ");
			__sb.Append(CarID);
			__sb.Append(",AvatarURL: ");
			__sb.Append(AvatarURL);
			__sb.Append(",Country: ");
			__sb.Append(Country);
			__sb.Append(",VipLevel: ");
			__sb.Append(VipLevel);
			__sb.Append(")");
			return __sb.ToString();
		}
	}

	/// <summary>
	/// A wrapper with a single list field (wire ID 1) of RankBean structs.
	/// </summary>
	[Serializable]
	public class RankBeanSameTime : Thrift.Protocol.TBase
	{
		private System.Collections.Generic.List<RankBean> _sameTimeList;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				sameTimeList;
		}
		
		/// <summary>
		/// Leaves the list null and its flag false, so Write sends only the stop marker until
		/// SameTimeList is assigned.
		/// </summary>
		public RankBeanSameTime() {
		}
		
		public System.Collections.Generic.List<RankBean> SameTimeList
		{
			get
			{
				return _sameTimeList;
			}
			set
			{
				this.__isset.sameTimeList = true;
				this._sameTimeList = value;
			}
		}

		/// <summary>
		/// Same loop as RankBean.Read, but field 1 must be a List. Its count is taken from the list
		/// header and each element is decoded by RankBean.Read on the same protocol. The element
		/// type in the header is not checked against Struct.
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
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								// A new list replaces any previous one as soon as the field
								// arrives, so the flag is raised even when the header count is 0.
								// Such an empty list is written back as an empty list, not
								// omitted.
								SameTimeList = new System.Collections.Generic.List<RankBean>();
								Thrift.Protocol.TList list = iprot.ReadListBegin();
								for (int i = 0; i < list.Count; ++i)
								{
									RankBean elem;
									elem = new RankBean();
									elem = new RankBean();
									// The nested Read consumes the element's fields through its
									// own stop marker, leaving the stream at the next element or
									// at the list end.
									elem.Read(iprot);
									SameTimeList.Add(elem);
								}
								iprot.ReadListEnd();
							}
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
		/// Emits field 1 only when the list is non-null and flagged. The header gives element type
		/// Struct and the list's current Count, then each element writes itself in list order.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RankBeanSameTime");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (SameTimeList != null && __isset.sameTimeList) {
				field.Name = "sameTimeList";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					// The count in the header is taken once before the loop. Adding to or removing
					// from the list during the foreach makes List throw InvalidOperationException,
					// and a null element makes elem.Write throw NullReferenceException.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, SameTimeList.Count));
					foreach (RankBean elem in SameTimeList)
					{
						elem.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Appending the List object prints its type name, not its elements, so nested RankBeans
		/// are not shown.
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("RankBeanSameTime(");
			__sb.Append("SameTimeList: ");
			__sb.Append(SameTimeList);
			__sb.Append(")");
			return __sb.ToString();
		}
	}

	/// <summary>
	/// Nine values on wire IDs 1 to 9. Four of them are int-keyed maps whose values are a
	/// RankBeanSameTime list, an int, a bool, or an Award struct.
	/// </summary>
	[Serializable]
	public class RankRacingDetail : Thrift.Protocol.TBase
	{
		private string _uuid;
		private byte _tier;
		/// <summary>
		/// Each int key maps to one RankBeanSameTime, so a single key groups a whole list of
		/// RankBean entries.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, RankBeanSameTime> _rankBeans;
		private System.Collections.Generic.Dictionary<int, int> _userWholeTime;
		private long _roundStartTime;
		private int _racingInfoId;
		private System.Collections.Generic.Dictionary<int, bool> _userGotAward;
		private System.Collections.Generic.Dictionary<int, Lantevan.Jallabex.Protocol.GameData.Award> _userAward;
		private bool _racingEnd;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				uuid;
			public bool
				tier;
			public bool
				rankBeans;
			public bool
				userWholeTime;
			public bool
				roundStartTime;
			public bool
				racingInfoId;
			public bool
				userGotAward;
			public bool
				userAward;
			public bool
				racingEnd;
		}
		
		/// <summary>
		/// All five reference fields start null and every flag false.
		/// </summary>
		public RankRacingDetail() {
		}
		
		public string Uuid
		{
			get
			{
				return _uuid;
			}
			set
			{
				this.__isset.uuid = true;
				this._uuid = value;
			}
		}
		
		public byte Tier
		{
			get
			{
				return _tier;
			}
			set
			{
				this.__isset.tier = true;
				this._tier = value;
			}
		}
		
		public System.Collections.Generic.Dictionary<int, RankBeanSameTime> RankBeans
		{
			get
			{
				return _rankBeans;
			}
			set
			{
				this.__isset.rankBeans = true;
				this._rankBeans = value;
			}
		}
		
		public System.Collections.Generic.Dictionary<int, int> UserWholeTime
		{
			get
			{
				return _userWholeTime;
			}
			set
			{
				this.__isset.userWholeTime = true;
				this._userWholeTime = value;
			}
		}
		
		/// <summary>
		/// Stored as a 64-bit value and sent as I64. This is the only I64 field in the file.
		/// </summary>
		public long RoundStartTime
		{
			get
			{
				return _roundStartTime;
			}
			set
			{
				this.__isset.roundStartTime = true;
				this._roundStartTime = value;
			}
		}
		
		public int RacingInfoId
		{
			get
			{
				return _racingInfoId;
			}
			set
			{
				this.__isset.racingInfoId = true;
				this._racingInfoId = value;
			}
		}
		
		public System.Collections.Generic.Dictionary<int, bool> UserGotAward
		{
			get
			{
				return _userGotAward;
			}
			set
			{
				this.__isset.userGotAward = true;
				this._userGotAward = value;
			}
		}
		
		public System.Collections.Generic.Dictionary<int, Lantevan.Jallabex.Protocol.GameData.Award> UserAward
		{
			get
			{
				return _userAward;
			}
			set
			{
				this.__isset.userAward = true;
				this._userAward = value;
			}
		}
		
		public bool RacingEnd
		{
			get
			{
				return _racingEnd;
			}
			set
			{
				this.__isset.racingEnd = true;
				this._racingEnd = value;
			}
		}

		/// <summary>
		/// Same loop shape as the other Read methods. Each map field is rebuilt from scratch when
		/// it arrives with type Map, by reading the declared number of key/value pairs in order.
		/// The key and value types in the map header are not checked.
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
						if (field.Type == Thrift.Protocol.TType.String) {
							Uuid = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							Tier = iprot.ReadByte();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Map) {
							// The dictionary is assigned, and its flag raised, before any pair is
							// read, so a map with count 0 still yields an empty, flagged
							// dictionary.
							RankBeans = new System.Collections.Generic.Dictionary<int, RankBeanSameTime>();
							Thrift.Protocol.TMap rankBeansMap = iprot.ReadMapBegin();
							for (int i = 0; i < rankBeansMap.Count; ++i)
							{
								int key;
								RankBeanSameTime val;
								key = iprot.ReadI32();
								val = new RankBeanSameTime();
								val = new RankBeanSameTime();
								// The key is read first, then RankBeanSameTime.Read consumes the
								// value struct, including its nested list of RankBeans.
								val.Read(iprot);
								// Indexer assignment lets duplicate keys overwrite. Example: a
								// header count of 3 with keys 4, 4, 7 leaves 2 entries, and a
								// later Write sends a header count of 2.
								RankBeans[key] = val;
							}
							iprot.ReadMapEnd();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.Map) {
							// Plain I32 to I32 pairs, read key first then value.
							UserWholeTime = new System.Collections.Generic.Dictionary<int, int>();
							Thrift.Protocol.TMap userWholeTimeMap = iprot.ReadMapBegin();
							for (int i = 0; i < userWholeTimeMap.Count; ++i)
							{
								int key;
								int val;
								key = iprot.ReadI32();
								val = iprot.ReadI32();
								UserWholeTime[key] = val;
							}
							iprot.ReadMapEnd();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I64) {
							RoundStartTime = iprot.ReadI64();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							RacingInfoId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.Map) {
							// Values are read with ReadBool. The map stores whatever booleans
							// arrive, and duplicates resolve as last wins.
							UserGotAward = new System.Collections.Generic.Dictionary<int, bool>();
							Thrift.Protocol.TMap userGotAwardMap = iprot.ReadMapBegin();
							for (int i = 0; i < userGotAwardMap.Count; ++i)
							{
								int key;
								bool val;
								key = iprot.ReadI32();
								val = iprot.ReadBool();
								UserGotAward[key] = val;
							}
							iprot.ReadMapEnd();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.Map) {
							// Each value is an Award decoded by its own Read on the same protocol.
							UserAward = new System.Collections.Generic.Dictionary<int, Lantevan.Jallabex.Protocol.GameData.Award>();
							Thrift.Protocol.TMap userAwardMap = iprot.ReadMapBegin();
							for (int i = 0; i < userAwardMap.Count; ++i)
							{
								int key;
								Lantevan.Jallabex.Protocol.GameData.Award val;
								key = iprot.ReadI32();
								val = new Lantevan.Jallabex.Protocol.GameData.Award();
								val = new Lantevan.Jallabex.Protocol.GameData.Award();
								val.Read(iprot);
								UserAward[key] = val;
							}
							iprot.ReadMapEnd();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							// Assigning through the setter means an explicit false on the wire
							// still comes back flagged and is written out again.
							RacingEnd = iprot.ReadBool();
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
		/// Writes the flagged fields in ascending ID order. Each map is written as a header with
		/// key type, value type and current Count, followed by interleaved key/value pairs.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RankRacingDetail");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (Uuid != null && __isset.uuid) {
				field.Name = "uuid";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Uuid);
				oprot.WriteFieldEnd();
			}
			if (__isset.tier) {
				field.Name = "tier";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(Tier);
				oprot.WriteFieldEnd();
			}
			if (RankBeans != null && __isset.rankBeans) {
				field.Name = "rankBeans";
				field.Type = Thrift.Protocol.TType.Map;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				{
					// Dictionary enumeration order is not guaranteed sorted, so two equal maps may
					// produce pairs in different byte order. Readers rebuild by key and are not
					// affected.
					oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, RankBeans.Count));
					foreach (int key in RankBeans.Keys)
					{
						oprot.WriteI32(key);
						// The value is fetched by key on each iteration. A null RankBeanSameTime
						// stored under a key makes this Write call throw NullReferenceException.
						RankBeans[key].Write(oprot);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (UserWholeTime != null && __isset.userWholeTime) {
				field.Name = "userWholeTime";
				field.Type = Thrift.Protocol.TType.Map;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				{
					// Both key and value are declared I32, matching what Read expects for field 4.
					oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.I32, UserWholeTime.Count));
					foreach (int key in UserWholeTime.Keys)
					{
						oprot.WriteI32(key);
						oprot.WriteI32(UserWholeTime[key]);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (__isset.roundStartTime) {
				field.Name = "roundStartTime";
				field.Type = Thrift.Protocol.TType.I64;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(RoundStartTime);
				oprot.WriteFieldEnd();
			}
			if (__isset.racingInfoId) {
				field.Name = "racingInfoId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(RacingInfoId);
				oprot.WriteFieldEnd();
			}
			if (UserGotAward != null && __isset.userGotAward) {
				field.Name = "userGotAward";
				field.Type = Thrift.Protocol.TType.Map;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				{
					// Values are declared Bool. They are sent as stored, including false.
					oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Bool, UserGotAward.Count));
					foreach (int key in UserGotAward.Keys)
					{
						oprot.WriteI32(key);
						oprot.WriteBool(UserGotAward[key]);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (UserAward != null && __isset.userAward) {
				field.Name = "userAward";
				field.Type = Thrift.Protocol.TType.Map;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				{
					// Value type Struct, with each Award serialising itself between its key and
					// the next key.
					oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, UserAward.Count));
					foreach (int key in UserAward.Keys)
					{
						oprot.WriteI32(key);
						UserAward[key].Write(oprot);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			// Gated by the flag only, so a RacingEnd explicitly set to false is still sent. One
			// that was never set is omitted.
			if (__isset.racingEnd) {
				field.Name = "racingEnd";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(RacingEnd);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// As with RankBeanSameTime, the maps are appended as objects and print their type names
		/// rather than their entries.
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("RankRacingDetail(");
			__sb.Append("Uuid: ");
			__sb.Append(Uuid);
			__sb.Append(",Tier: ");
			__sb.Append(Tier);
			__sb.Append(",RankBeans: ");
			__sb.Append(RankBeans);
			__sb.Append(",UserWholeTime: ");
			__sb.Append(UserWholeTime);
			__sb.Append(",RoundStartTime: ");
			__sb.Append(RoundStartTime);
			__sb.Append(",RacingInfoId: ");
			__sb.Append(RacingInfoId);
			__sb.Append(",UserGotAward: ");
			__sb.Append(UserGotAward);
			__sb.Append(",UserAward: ");
			__sb.Append(UserAward);
			__sb.Append(",RacingEnd: ");
			__sb.Append(RacingEnd);
			__sb.Append(")");
			return __sb.ToString();
		}
	}

	/// <summary>
	/// Five values on wire IDs 1 to 5. Level here is a byte sent as Byte, unlike RankBean's Level,
	/// which is an int sent as I32.
	/// </summary>
	[Serializable]
	public class ReqJoinRank : Thrift.Protocol.TBase
	{
		private int _userId;
		private string _carUUID;
		private byte _level;
		private string _racingUUID;
		private int _racingInfoID;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				userId;
			public bool
				carUUID;
			public bool
				level;
			public bool
				racingUUID;
			public bool
				racingInfoID;
		}
		
		/// <summary>
		/// Leaves every flag false, so only assigned properties reach the wire.
		/// </summary>
		public ReqJoinRank() {
		}
		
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
		
		public string CarUUID
		{
			get
			{
				return _carUUID;
			}
			set
			{
				this.__isset.carUUID = true;
				this._carUUID = value;
			}
		}
		
		public byte Level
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
		
		public string RacingUUID
		{
			get
			{
				return _racingUUID;
			}
			set
			{
				this.__isset.racingUUID = true;
				this._racingUUID = value;
			}
		}
		
		public int RacingInfoID
		{
			get
			{
				return _racingInfoID;
			}
			set
			{
				this.__isset.racingInfoID = true;
				this._racingInfoID = value;
			}
		}

		/// <summary>
		/// Same pattern as RankBean.Read: the expected type per ID, skipping on mismatch or unknown
		/// ID, and stopping at the Stop header. Values that are not received keep their previous
		/// contents.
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
						if (field.Type == Thrift.Protocol.TType.String) {
							CarUUID = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							Level = iprot.ReadByte();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.String) {
							RacingUUID = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							RacingInfoID = iprot.ReadI32();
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
		/// Writes IDs 1 to 5 in order. The int and byte fields need only their flag, while CarUUID
		/// and RacingUUID also need to be non-null.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqJoinRank");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.userId) {
				field.Name = "userId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(UserId);
				oprot.WriteFieldEnd();
			}
			if (CarUUID != null && __isset.carUUID) {
				field.Name = "carUUID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(CarUUID);
				oprot.WriteFieldEnd();
			}
			if (__isset.level) {
				field.Name = "level";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(Level);
				oprot.WriteFieldEnd();
			}
			if (RacingUUID != null && __isset.racingUUID) {
				field.Name = "racingUUID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(RacingUUID);
				oprot.WriteFieldEnd();
			}
			if (__isset.racingInfoID) {
				field.Name = "racingInfoID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(RacingInfoID);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Unlike RankBean.ToString, this includes all five properties, printing unset values as 0
		/// or as nothing for null strings.
		/// </summary>
		public override string ToString() {
			StringBuilder __sb = new StringBuilder("ReqJoinRank(");
			__sb.Append("UserId: ");
			__sb.Append(UserId);
			__sb.Append(",CarUUID: ");
			__sb.Append(CarUUID);
			__sb.Append(",Level: ");
			__sb.Append(Level);
			__sb.Append(",RacingUUID: ");
			__sb.Append(RacingUUID);
			__sb.Append(",RacingInfoID: ");
			__sb.Append(RacingInfoID);
			__sb.Append(")");
			return __sb.ToString();
		}
	}

}
