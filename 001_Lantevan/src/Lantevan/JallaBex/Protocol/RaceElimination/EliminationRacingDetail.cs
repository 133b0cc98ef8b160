/*
 * Carries a string, three I32 values, a byte-keyed map of EliminationRacingUser and four lists of
 * EliminationRacingMatcher as a Thrift struct with IDs 1 to 9. Setters raise __isset flags. Read
 * rebuilds each collection from scratch when its wire type matches and delegates each element to
 * that element's own Read. Write sends flagged, non-null reference fields and the flagged I32
 * fields in ID order, writing a header with the element count before delegating each element's
 * body to its own Write.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceElimination
{
	[Serializable]
	public class EliminationRacingDetail : Thrift.Protocol.TBase
	{
		private string _topicId;
		private int _levelId;
		private int _range;
		private int _deletion_state;
		/// <summary>
		/// Keys are single bytes, so the map holds at most 256 distinct entries.
		/// </summary>
		private Dictionary<byte, EliminationRacingUser> _users;
		/// <summary>
		/// The four lists share one element type and the same encoding; they differ only in field
		/// ID, 6 to 9.
		/// </summary>
		private List<EliminationRacingMatcher> _race_16;
		private List<EliminationRacingMatcher> _race_8;
		private List<EliminationRacingMatcher> _race_4;
		private List<EliminationRacingMatcher> _race_2;
		/// <summary>
		/// Presence flags. For the collections, a flag alone is not enough to be written; the value
		/// must also be non-null.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				topicId;
			public bool
				levelId;
			public bool
				range;
			public bool
				deletion_state;
			public bool
				users;
			public bool
				race_16;
			public bool
				race_8;
			public bool
				race_4;
			public bool
				race_2;
		}
		
		public EliminationRacingDetail() {
		}
		
		public string topicId
		{
			get
			{
				return _topicId;
			}
			set
			{
				this.__isset.topicId = true;
				this._topicId = value;
			}
		}
		
		public int levelId
		{
			get
			{
				return _levelId;
			}
			set
			{
				this.__isset.levelId = true;
				this._levelId = value;
			}
		}
		
		public int range
		{
			get
			{
				return _range;
			}
			set
			{
				this.__isset.range = true;
				this._range = value;
			}
		}
		
		public int deletion_state
		{
			get
			{
				return _deletion_state;
			}
			set
			{
				this.__isset.deletion_state = true;
				this._deletion_state = value;
			}
		}
		
		public Dictionary<byte, EliminationRacingUser> users
		{
			get
			{
				return _users;
			}
			set
			{
				this.__isset.users = true;
				this._users = value;
			}
		}
		
		public List<EliminationRacingMatcher> race_16
		{
			get
			{
				return _race_16;
			}
			set
			{
				this.__isset.race_16 = true;
				this._race_16 = value;
			}
		}
		
		public List<EliminationRacingMatcher> race_8
		{
			get
			{
				return _race_8;
			}
			set
			{
				this.__isset.race_8 = true;
				this._race_8 = value;
			}
		}
		
		public List<EliminationRacingMatcher> race_4
		{
			get
			{
				return _race_4;
			}
			set
			{
				this.__isset.race_4 = true;
				this._race_4 = value;
			}
		}
		
		public List<EliminationRacingMatcher> race_2
		{
			get
			{
				return _race_2;
			}
			set
			{
				this.__isset.race_2 = true;
				this._race_2 = value;
			}
		}

		/// <summary>
		/// Consumes field headers until Stop. Scalars are accepted only with the expected wire
		/// type, while the map and lists are decoded element by element, with each element reading
		/// its own struct body from the same protocol in sequence.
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
							topicId = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							levelId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							range = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							deletion_state = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.Map) {
							// A new dictionary is made for each occurrence of field 5, so a
							// repeated field discards earlier entries.
							users = new Dictionary<byte, EliminationRacingUser>();
							Thrift.Protocol.TMap map = iprot.ReadMapBegin();
							// Reads exactly map.Count key/value pairs. The indexer assignment
							// means a duplicate key keeps the last value instead of throwing, so
							// the dictionary may end up with fewer entries than map.Count.
							for (int i = 0; i < map.Count; ++i)
							{
								byte key;
								EliminationRacingUser val;
								key = iprot.ReadByte();
								val = new EliminationRacingUser();
								val.Read(iprot);
								users[key] = val;
							}
							iprot.ReadMapEnd();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.List) {
							// A new list is made for each occurrence, and elements keep their wire
							// order; for example, a header of Struct with count 4 yields four
							// matchers in that order.
							race_16 = new List<EliminationRacingMatcher>();
							Thrift.Protocol.TList list = iprot.ReadListBegin();
							for (int i = 0; i < list.Count; ++i)
							{
								EliminationRacingMatcher elem;
								elem = new EliminationRacingMatcher();
								elem.Read(iprot);
								race_16.Add(elem);
							}
							iprot.ReadListEnd();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.List) {
							race_8 = new List<EliminationRacingMatcher>();
							Thrift.Protocol.TList list = iprot.ReadListBegin();
							for (int i = 0; i < list.Count; ++i)
							{
								EliminationRacingMatcher elem;
								elem = new EliminationRacingMatcher();
								elem.Read(iprot);
								race_8.Add(elem);
							}
							iprot.ReadListEnd();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.List) {
							// Same list decoding as fields 6 and 7, stored in race_4.
							race_4 = new List<EliminationRacingMatcher>();
							Thrift.Protocol.TList list = iprot.ReadListBegin();
							for (int i = 0; i < list.Count; ++i)
							{
								EliminationRacingMatcher elem;
								elem = new EliminationRacingMatcher();
								elem.Read(iprot);
								race_4.Add(elem);
							}
							iprot.ReadListEnd();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == Thrift.Protocol.TType.List) {
							// Last list field; after it, any unknown ID falls to the default Skip.
							race_2 = new List<EliminationRacingMatcher>();
							Thrift.Protocol.TList list = iprot.ReadListBegin();
							for (int i = 0; i < list.Count; ++i)
							{
								EliminationRacingMatcher elem;
								elem = new EliminationRacingMatcher();
								elem.Read(iprot);
								race_2.Add(elem);
							}
							iprot.ReadListEnd();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EliminationRacingDetail");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// The string needs both a non-null value and the flag, because assigning null still
			// raises the flag.
			if (topicId != null && __isset.topicId) {
				field.Name = "topicId";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(topicId);
				oprot.WriteFieldEnd();
			}
			if (__isset.levelId) {
				field.Name = "levelId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(levelId);
				oprot.WriteFieldEnd();
			}
			if (__isset.range) {
				field.Name = "range";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(range);
				oprot.WriteFieldEnd();
			}
			if (__isset.deletion_state) {
				field.Name = "deletion_state";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(deletion_state);
				oprot.WriteFieldEnd();
			}
			if (users != null && __isset.users) {
				field.Name = "users";
				field.Type = Thrift.Protocol.TType.Map;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				{
					// The map header fixes the element types as Byte and Struct and the count as
					// users.Count. Exactly that many key/value pairs must follow for a reader to
					// stay aligned.
					oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.Byte, Thrift.Protocol.TType.Struct, users.Count));
					// Keys are written in the dictionary's enumeration order, which is not sorted.
					// Read rebuilds by key, so the order does not matter to it.
					foreach (byte key in users.Keys)
					{
						oprot.WriteByte(key);
						// Each value is dereferenced to write its body, so every entry must hold a
						// non-null EliminationRacingUser.
						users[key].Write(oprot);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (race_16 != null && __isset.race_16) {
				field.Name = "race_16";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				{
					// The header count comes from race_16.Count. For example, eight matchers
					// produce a header of Struct with count 8, then eight struct bodies.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, race_16.Count));
					foreach (EliminationRacingMatcher elem in race_16)
					{
						// Elements are written directly, so each list entry must be non-null.
						elem.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (race_8 != null && __isset.race_8) {
				field.Name = "race_8";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, race_8.Count));
					foreach (EliminationRacingMatcher elem in race_8)
					{
						elem.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (race_4 != null && __isset.race_4) {
				field.Name = "race_4";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, race_4.Count));
					foreach (EliminationRacingMatcher elem in race_4)
					{
						elem.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (race_2 != null && __isset.race_2) {
				field.Name = "race_2";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				{
					// Same pattern as the other lists; only the ID 9 and the source list differ.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, race_2.Count));
					foreach (EliminationRacingMatcher elem in race_2)
					{
						elem.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// Stop follows the last field; Read depends on it to leave its header loop.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
