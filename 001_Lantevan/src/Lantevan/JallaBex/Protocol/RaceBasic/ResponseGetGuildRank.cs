/*
 * Serializes two optional lists of GuildInfo structs through Thrift: guildRankList at ID 1 and
 * guildOthersRankList at ID 2. Assigning either property raises its __isset flag. Read consumes
 * fields until Stop, recreating each list and filling it with as many GuildInfo elements as its
 * header declares. Write outputs each non-null, flagged list as a Struct-typed list header, its
 * elements in order and a list end, followed by the stop marker.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponseGetGuildRank : Thrift.Protocol.TBase
	{
		private List<GuildInfo> _guildRankList;
		private List<GuildInfo> _guildOthersRankList;
		/// <summary>
		/// The flags are independent, so one list may be present and the other absent in the same
		/// message.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				guildRankList;
			public bool
				guildOthersRankList;
		}
		
		public ResponseGetGuildRank() {
		}
		
		public List<GuildInfo> guildRankList
		{
			get
			{
				return _guildRankList;
			}
			set
			{
				this.__isset.guildRankList = true;
				this._guildRankList = value;
			}
		}
		
		public List<GuildInfo> guildOthersRankList
		{
			get
			{
				return _guildOthersRankList;
			}
			set
			{
				this.__isset.guildOthersRankList = true;
				this._guildOthersRankList = value;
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
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								// The list is assigned before reading, so elements go straight
								// into the property's backing list; the flag is raised even if the
								// header count is 0.
								guildRankList = new List<GuildInfo>();
								Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
								for (int _i0 = 0; _i0 < _list0.Count; ++_i0)
								{
									GuildInfo _elem0;
									_elem0 = new GuildInfo();
									_elem0.Read(iprot);
									guildRankList.Add(_elem0);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								guildOthersRankList = new List<GuildInfo>();
								// Because dispatch is by ID, the two lists may arrive in either
								// order.
								Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
								for (int _i1 = 0; _i1 < _list1.Count; ++_i1)
								{
									GuildInfo _elem1;
									_elem1 = new GuildInfo();
									_elem1.Read(iprot);
									guildOthersRankList.Add(_elem1);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs are skipped so the remaining fields still parse.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseGetGuildRank");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (guildRankList != null && __isset.guildRankList) {
				field.Name = "guildRankList";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, guildRankList.Count));
					foreach (GuildInfo _iter2 in guildRankList)
					{
						_iter2.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// An absent or null second list is left out; a reader then keeps whatever
			// guildOthersRankList it held before.
			if (guildOthersRankList != null && __isset.guildOthersRankList) {
				field.Name = "guildOthersRankList";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, guildOthersRankList.Count));
					foreach (GuildInfo _iter3 in guildOthersRankList)
					{
						_iter3.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// The closing stop marker ends the reader's field loop.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
