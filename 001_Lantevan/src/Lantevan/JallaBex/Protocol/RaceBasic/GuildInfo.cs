/*
 * Holds a guild's fifteen-field record and converts it to and from a Thrift protocol stream. Every
 * setter raises the matching presence flag, and Write emits only flagged fields, in ascending ID
 * order from 1 to 15. The two string fields must also be non-null to be written. Read loops over
 * the incoming fields until the stop marker, assigning each through its setter when the ID and
 * wire type match and skipping it otherwise. Field 12 is the only 64-bit value, so Read and Write
 * must both treat it as I64 rather than I32.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class GuildInfo : Thrift.Protocol.TBase
	{
		private int _guildID;
		private string _name;
		private int _level;
		private int _createCast;
		private int _gold;
		private int _count;
		private int _maxCount;
		private int _rank;
		private int _kingRank;
		private string _describe;
		private int _changeGuildRank;
		private long _guildTotalTrophy;
		private int _guildScore;
		private int _nationId;
		private int _iconid;
		/// <summary>
		/// One presence flag per field, all false on construction. Write tests these flags rather
		/// than the values, so a field holding 0 or null counts as absent until its setter runs.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				guildID;
			public bool
				name;
			public bool
				level;
			public bool
				createCast;
			public bool
				gold;
			public bool
				count;
			public bool
				maxCount;
			public bool
				rank;
			public bool
				kingRank;
			public bool
				describe;
			public bool
				changeGuildRank;
			public bool
				guildTotalTrophy;
			public bool
				guildScore;
			public bool
				nationId;
			public bool
				iconid;
		}
		
		/// <summary>
		/// Leaves every flag false, so Write on an untouched instance produces an empty struct.
		/// </summary>
		public GuildInfo() {
		}
		
		/// <summary>
		/// Setting GuildID to 0 marks it present, and Write then sends 0. A GuildID that was never
		/// set also reads back as 0 but is left out of the output.
		/// </summary>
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
		
		/// <summary>
		/// Assigning null raises the flag, yet Write still omits the field because it also checks
		/// for null.
		/// </summary>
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
		
		public int CreateCast
		{
			get
			{
				return _createCast;
			}
			set
			{
				this.__isset.createCast = true;
				this._createCast = value;
			}
		}
		
		public int Gold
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
		
		public int Count
		{
			get
			{
				return _count;
			}
			set
			{
				this.__isset.count = true;
				this._count = value;
			}
		}
		
		public int MaxCount
		{
			get
			{
				return _maxCount;
			}
			set
			{
				this.__isset.maxCount = true;
				this._maxCount = value;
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
		
		public int KingRank
		{
			get
			{
				return _kingRank;
			}
			set
			{
				this.__isset.kingRank = true;
				this._kingRank = value;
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
		
		/// <summary>
		/// The lowercase properties from here on work like the others: each setter raises the flag
		/// of the same name.
		/// </summary>
		public int changeGuildRank
		{
			get
			{
				return _changeGuildRank;
			}
			set
			{
				this.__isset.changeGuildRank = true;
				this._changeGuildRank = value;
			}
		}
		
		/// <summary>
		/// Held as a long. Read accepts it only when the wire type is I64, so a value sent as I32
		/// is skipped and the field stays unset.
		/// </summary>
		public long guildTotalTrophy
		{
			get
			{
				return _guildTotalTrophy;
			}
			set
			{
				this.__isset.guildTotalTrophy = true;
				this._guildTotalTrophy = value;
			}
		}
		
		public int guildScore
		{
			get
			{
				return _guildScore;
			}
			set
			{
				this.__isset.guildScore = true;
				this._guildScore = value;
			}
		}
		
		public int nationId
		{
			get
			{
				return _nationId;
			}
			set
			{
				this.__isset.nationId = true;
				this._nationId = value;
			}
		}
		
		public int iconid
		{
			get
			{
				return _iconid;
			}
			set
			{
				this.__isset.iconid = true;
				this._iconid = value;
			}
		}

		/// <summary>
		/// Processes one field per loop pass. ReadFieldBegin supplies the ID and type, the switch
		/// reads or skips the value, and ReadFieldEnd closes the field. A Stop type ends the loop
		/// before the switch runs. Fields absent from the input keep their earlier values and
		/// flags, so reading into a reused instance can mix old and new data.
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
				// Each case checks the wire type before reading. A mismatch, such as field 2
				// arriving as I32, is skipped whole, so the next field header is read from the
				// right position.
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
							Name = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Level = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							CreateCast = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Gold = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Count = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							MaxCount = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Rank = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == Thrift.Protocol.TType.I32) {
							KingRank = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == Thrift.Protocol.TType.String) {
							Describe = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == Thrift.Protocol.TType.I32) {
							changeGuildRank = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						// This is the one I64 case; every other numeric field here expects I32.
						if (field.Type == Thrift.Protocol.TType.I64) {
							guildTotalTrophy = iprot.ReadI64();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						if (field.Type == Thrift.Protocol.TType.I32) {
							guildScore = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 14:
						if (field.Type == Thrift.Protocol.TType.I32) {
							nationId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 15:
						if (field.Type == Thrift.Protocol.TType.I32) {
							iconid = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs, such as 16, are skipped, so this reader accepts input that
					// carries extra fields.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		/// <summary>
		/// Writes fields in ascending ID order, although Read does not depend on that order because
		/// it dispatches by ID. The final WriteFieldStop is what ends the reader's loop.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GuildInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// A single TField is reused, with its Name, Type and ID reset before every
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
			// String fields need both the flag and a non-null value. For example, Name set to null
			// is flagged yet skipped, while any non-null Name is written.
			if (Name != null && __isset.name) {
				field.Name = "name";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Name);
				oprot.WriteFieldEnd();
			}
			if (__isset.level) {
				field.Name = "level";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Level);
				oprot.WriteFieldEnd();
			}
			if (__isset.createCast) {
				field.Name = "createCast";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(CreateCast);
				oprot.WriteFieldEnd();
			}
			if (__isset.gold) {
				field.Name = "gold";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Gold);
				oprot.WriteFieldEnd();
			}
			if (__isset.count) {
				field.Name = "count";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Count);
				oprot.WriteFieldEnd();
			}
			if (__isset.maxCount) {
				field.Name = "maxCount";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(MaxCount);
				oprot.WriteFieldEnd();
			}
			if (__isset.rank) {
				field.Name = "rank";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Rank);
				oprot.WriteFieldEnd();
			}
			if (__isset.kingRank) {
				field.Name = "kingRank";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(KingRank);
				oprot.WriteFieldEnd();
			}
			if (Describe != null && __isset.describe) {
				field.Name = "describe";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 10;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Describe);
				oprot.WriteFieldEnd();
			}
			if (__isset.changeGuildRank) {
				field.Name = "changeGuildRank";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 11;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(changeGuildRank);
				oprot.WriteFieldEnd();
			}
			// Written with WriteI64 to match the I64 type declared in the field header, which is
			// the only type Read accepts for ID 12.
			if (__isset.guildTotalTrophy) {
				field.Name = "guildTotalTrophy";
				field.Type = Thrift.Protocol.TType.I64;
				field.ID = 12;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(guildTotalTrophy);
				oprot.WriteFieldEnd();
			}
			if (__isset.guildScore) {
				field.Name = "guildScore";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 13;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(guildScore);
				oprot.WriteFieldEnd();
			}
			if (__isset.nationId) {
				field.Name = "nationId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 14;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(nationId);
				oprot.WriteFieldEnd();
			}
			if (__isset.iconid) {
				field.Name = "iconid";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 15;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(iconid);
				oprot.WriteFieldEnd();
			}
			// Ends the field list; Read keeps looping until it meets this Stop field.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
