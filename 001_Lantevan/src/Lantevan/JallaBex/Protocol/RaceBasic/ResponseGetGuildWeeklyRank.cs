/*
 * Converts a Thrift struct with five optional parts: a PublishGuildAward struct (ID 1), a map from
 * 32-bit integer keys to LeagueAward structs (ID 2), a 64-bit remainTime (ID 3) and two lists of
 * GuildInfo (IDs 4 and 5). The setters raise the matching __isset flags. Read loops over the
 * fields until Stop, dispatching by ID and wire type and handing nested structs to their own Read.
 * Write emits each part only when it is flagged, and for reference types only when it is also
 * non-null, then writes a stop marker.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponseGetGuildWeeklyRank : Thrift.Protocol.TBase
	{
		private PublishGuildAward _placeaward;
		private Dictionary<int, Lantevan.JallaBex.Protocol.Common.LeagueAward> _clubSortAwards;
		private long _remainTime;
		private List<GuildInfo> _guildList;
		private List<GuildInfo> _othersGuildList;
		/// <summary>
		/// Five flags, all false on construction; Read and the setters raise them, and nothing here
		/// lowers them.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				placeaward;
			public bool
				clubSortAwards;
			public bool
				remainTime;
			public bool
				guildList;
			public bool
				othersGuildList;
		}
		
		public ResponseGetGuildWeeklyRank() {
		}
		
		public PublishGuildAward placeaward
		{
			get
			{
				return _placeaward;
			}
			set
			{
				this.__isset.placeaward = true;
				this._placeaward = value;
			}
		}
		
		public Dictionary<int, Lantevan.JallaBex.Protocol.Common.LeagueAward> clubSortAwards
		{
			get
			{
				return _clubSortAwards;
			}
			set
			{
				this.__isset.clubSortAwards = true;
				this._clubSortAwards = value;
			}
		}
		
		public long remainTime
		{
			get
			{
				return _remainTime;
			}
			set
			{
				this.__isset.remainTime = true;
				this._remainTime = value;
			}
		}
		
		public List<GuildInfo> guildList
		{
			get
			{
				return _guildList;
			}
			set
			{
				this.__isset.guildList = true;
				this._guildList = value;
			}
		}
		
		public List<GuildInfo> othersGuildList
		{
			get
			{
				return _othersGuildList;
			}
			set
			{
				this.__isset.othersGuildList = true;
				this._othersGuildList = value;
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
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// A new PublishGuildAward is created and filled by its own Read,
							// replacing any earlier one.
							placeaward = new PublishGuildAward();
							placeaward.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Map) {
							{
								// A new dictionary replaces the old one even when the map header's
								// count is 0.
								clubSortAwards = new Dictionary<int, Lantevan.JallaBex.Protocol.Common.LeagueAward>();
								Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
								// Each entry is an I32 key followed by a LeagueAward struct; for
								// example, a count of 2 reads key, struct, key, struct.
								for (int _i0 = 0; _i0 < _map0.Count; ++_i0)
								{
									int _key0;
									Lantevan.JallaBex.Protocol.Common.LeagueAward _val0;
									_key0 = iprot.ReadI32();
									_val0 = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
									_val0.Read(iprot);
									// This uses indexer assignment, not Add, so a repeated key
									// overwrites the earlier value without throwing; two entries
									// with the same key leave one entry.
									clubSortAwards[_key0] = _val0;
								}
								iprot.ReadMapEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						// remainTime must arrive as I64; a 32-bit value under ID 3 is skipped
						// rather than widened.
						if (field.Type == Thrift.Protocol.TType.I64) {
							remainTime = iprot.ReadI64();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								guildList = new List<GuildInfo>();
								Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
								for (int _i1 = 0; _i1 < _list1.Count; ++_i1)
								{
									GuildInfo _elem1;
									_elem1 = new GuildInfo();
									_elem1.Read(iprot);
									guildList.Add(_elem1);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								othersGuildList = new List<GuildInfo>();
								Thrift.Protocol.TList _list2 = iprot.ReadListBegin();
								for (int _i2 = 0; _i2 < _list2.Count; ++_i2)
								{
									GuildInfo _elem2;
									_elem2 = new GuildInfo();
									_elem2.Read(iprot);
									othersGuildList.Add(_elem2);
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
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseGetGuildWeeklyRank");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (placeaward != null && __isset.placeaward) {
				field.Name = "placeaward";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				placeaward.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (clubSortAwards != null && __isset.clubSortAwards) {
				field.Name = "clubSortAwards";
				field.Type = Thrift.Protocol.TType.Map;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				{
					// The header declares I32 keys, Struct values and the entry count, which Read
					// uses to know how many key-value pairs follow.
					oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, clubSortAwards.Count));
					// Each key is written and then its value is fetched by that key, so key and
					// value stay paired; entry order follows the dictionary's enumeration.
					foreach (int _iter3 in clubSortAwards.Keys)
					{
						oprot.WriteI32(_iter3);
						clubSortAwards[_iter3].Write(oprot);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			// remainTime is a value type, so only the flag gates it; an unassigned remainTime is
			// omitted, while an assigned 0 is sent.
			if (__isset.remainTime) {
				field.Name = "remainTime";
				field.Type = Thrift.Protocol.TType.I64;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(remainTime);
				oprot.WriteFieldEnd();
			}
			// The two lists are written independently; either may be null, empty or absent without
			// affecting the other.
			if (guildList != null && __isset.guildList) {
				field.Name = "guildList";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, guildList.Count));
					foreach (GuildInfo _iter4 in guildList)
					{
						_iter4.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (othersGuildList != null && __isset.othersGuildList) {
				field.Name = "othersGuildList";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, othersGuildList.Count));
					foreach (GuildInfo _iter5 in othersGuildList)
					{
						_iter5.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// The stop marker ends the struct so a reader's field loop exits.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
