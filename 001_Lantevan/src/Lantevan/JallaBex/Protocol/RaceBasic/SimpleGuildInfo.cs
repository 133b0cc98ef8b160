/*
 * Holds seven optional values as a Thrift struct with field IDs 1 to 7: four 32-bit integers, an
 * AwardType enum sent as a 32-bit integer, a nested GuildInfo and a string. Each property setter
 * flags its field in __isset. Read assigns through the setters when ID and wire type match and
 * skips everything else, and Write emits the flagged fields in ID order. guildinfo and name also
 * need a non-null value to be written.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class SimpleGuildInfo : Thrift.Protocol.TBase
	{
		private int _rank;
		private int _reward_num;
		/// <summary>
		/// Stored as the enum type but sent as a 32-bit integer on the wire in both directions.
		/// </summary>
		private Lantevan.JallaBex.Protocol.Common.AwardType _reward_type;
		private GuildInfo _guildinfo;
		private int _glory_score;
		private string _name;
		private int _level;
		/// <summary>
		/// Seven flags, one per field, all false until the matching setter runs; Write consults
		/// them to decide what to send.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				rank;
			public bool
				reward_num;
			public bool
				reward_type;
			public bool
				guildinfo;
			public bool
				glory_score;
			public bool
				name;
			public bool
				level;
		}
		
		public SimpleGuildInfo() {
		}
		
		public int rank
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
		
		public int reward_num
		{
			get
			{
				return _reward_num;
			}
			set
			{
				this.__isset.reward_num = true;
				this._reward_num = value;
			}
		}
		
		public Lantevan.JallaBex.Protocol.Common.AwardType reward_type
		{
			get
			{
				return _reward_type;
			}
			set
			{
				this.__isset.reward_type = true;
				this._reward_type = value;
			}
		}
		
		public GuildInfo guildinfo
		{
			get
			{
				return _guildinfo;
			}
			set
			{
				this.__isset.guildinfo = true;
				this._guildinfo = value;
			}
		}
		
		public int glory_score
		{
			get
			{
				return _glory_score;
			}
			set
			{
				this.__isset.glory_score = true;
				this._glory_score = value;
			}
		}
		
		public string name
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
							rank = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							reward_num = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// The integer is cast without a range check, so a value not named in
							// AwardType is kept as a plain numeric enum value and written back
							// unchanged.
							reward_type = (Lantevan.JallaBex.Protocol.Common.AwardType)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// A new GuildInfo is created for each occurrence and reads its own
							// fields from the stream, replacing any earlier reference.
							guildinfo = new GuildInfo();
							guildinfo.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							glory_score = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.String) {
							name = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							level = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// IDs outside 1 to 7 are skipped by type, so only the seven known fields are
					// kept.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SimpleGuildInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.rank) {
				field.Name = "rank";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(rank);
				oprot.WriteFieldEnd();
			}
			if (__isset.reward_num) {
				field.Name = "reward_num";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(reward_num);
				oprot.WriteFieldEnd();
			}
			// The enum goes out tagged I32 with its underlying integer; for example, a reward_type
			// cast from 3 writes field 3 with value 3.
			if (__isset.reward_type) {
				field.Name = "reward_type";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)reward_type);
				oprot.WriteFieldEnd();
			}
			// Reference-typed fields need a non-null value as well as the flag, so a flagged null
			// guildinfo is omitted rather than written empty.
			if (guildinfo != null && __isset.guildinfo) {
				field.Name = "guildinfo";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				guildinfo.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (__isset.glory_score) {
				field.Name = "glory_score";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(glory_score);
				oprot.WriteFieldEnd();
			}
			if (name != null && __isset.name) {
				field.Name = "name";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(name);
				oprot.WriteFieldEnd();
			}
			// level is written last as field 7, and then WriteFieldStop closes the field list so
			// the reader's loop ends.
			if (__isset.level) {
				field.Name = "level";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(level);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
