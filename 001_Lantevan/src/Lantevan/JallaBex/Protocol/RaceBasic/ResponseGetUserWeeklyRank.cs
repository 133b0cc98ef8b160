/*
 * Holds a reply made of six optional fields: a UserSortAward, a map of LeagueAward values keyed by
 * int, an int userPlace, a long remainTime and two UserRankBean lists. Every property setter
 * raises a matching flag in __isset, and Write checks those flags so only assigned fields reach
 * the wire. Read dispatches on field ID and builds each nested UserSortAward, LeagueAward and
 * UserRankBean by calling its own Read on the same protocol. It skips fields whose ID is unknown
 * or whose wire type does not match. Fields missing from the stream keep whatever value the object
 * already held, because Read resets nothing.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponseGetUserWeeklyRank : Thrift.Protocol.TBase
	{
		private UserSortAward _placeaward;
		private Dictionary<int, Lantevan.JallaBex.Protocol.Common.LeagueAward> _clubSortAwards;
		private int _userPlace;
		private long _remainTime;
		private List<UserRankBean> _userList;
		private List<UserRankBean> _othersUserList;
		/// <summary>
		/// There is one flag per field. The two numeric fields depend on the flag alone in Write,
		/// since 0 cannot be told apart from never assigned. For example, an unassigned userPlace
		/// is omitted, while userPlace = 0 is written as an I32 zero.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				placeaward;
			public bool
				clubSortAwards;
			public bool
				userPlace;
			public bool
				remainTime;
			public bool
				userList;
			public bool
				othersUserList;
		}
		
		public ResponseGetUserWeeklyRank() {
		}
		
		public UserSortAward placeaward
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
		
		public int userPlace
		{
			get
			{
				return _userPlace;
			}
			set
			{
				this.__isset.userPlace = true;
				this._userPlace = value;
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
		
		public List<UserRankBean> userList
		{
			get
			{
				return _userList;
			}
			set
			{
				this.__isset.userList = true;
				this._userList = value;
			}
		}
		
		public List<UserRankBean> othersUserList
		{
			get
			{
				return _othersUserList;
			}
			set
			{
				this.__isset.othersUserList = true;
				this._othersUserList = value;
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
				// Field IDs 1 to 6 match the IDs Write assigns. Any other ID is consumed by Skip,
				// so the stream stays aligned on the next field header.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							placeaward = new UserSortAward();
							placeaward.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Map) {
							{
								clubSortAwards = new Dictionary<int, Lantevan.JallaBex.Protocol.Common.LeagueAward>();
								// Each entry is read as an I32 key followed by a LeagueAward
								// struct, the same order Write produces.
								Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
								for (int _i0 = 0; _i0 < _map0.Count; ++_i0)
								{
									int _key0;
									Lantevan.JallaBex.Protocol.Common.LeagueAward _val0;
									_key0 = iprot.ReadI32();
									_val0 = new Lantevan.JallaBex.Protocol.Common.LeagueAward();
									_val0.Read(iprot);
									// Indexer assignment lets a repeated key overwrite the earlier
									// entry. A map header count of 3 holding keys 5, 7, 5
									// therefore yields a dictionary of 2 entries, with the later
									// award stored for key 5.
									clubSortAwards[_key0] = _val0;
								}
								iprot.ReadMapEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							userPlace = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I64) {
							remainTime = iprot.ReadI64();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								// A fresh list is made for each occurrence of field 5. The loop
								// runs the count from the list header, and each element reads
								// itself from the shared protocol.
								userList = new List<UserRankBean>();
								Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
								for (int _i1 = 0; _i1 < _list1.Count; ++_i1)
								{
									UserRankBean _elem1;
									_elem1 = new UserRankBean();
									_elem1.Read(iprot);
									userList.Add(_elem1);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								othersUserList = new List<UserRankBean>();
								Thrift.Protocol.TList _list2 = iprot.ReadListBegin();
								for (int _i2 = 0; _i2 < _list2.Count; ++_i2)
								{
									UserRankBean _elem2;
									_elem2 = new UserRankBean();
									_elem2.Read(iprot);
									othersUserList.Add(_elem2);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseGetUserWeeklyRank");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// The single field object is reused. Name, Type and ID are all reassigned before each
			// WriteFieldBegin, so no value from an earlier field carries over.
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
					// The map header announces I32 keys, struct values and the current count. The
					// entries follow in dictionary enumeration order, and Read does not depend on
					// that order.
					oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, clubSortAwards.Count));
					foreach (int _iter3 in clubSortAwards.Keys)
					{
						oprot.WriteI32(_iter3);
						clubSortAwards[_iter3].Write(oprot);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			// Value-type fields are written on the flag alone because they cannot be null.
			if (__isset.userPlace) {
				field.Name = "userPlace";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(userPlace);
				oprot.WriteFieldEnd();
			}
			if (__isset.remainTime) {
				field.Name = "remainTime";
				field.Type = Thrift.Protocol.TType.I64;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(remainTime);
				oprot.WriteFieldEnd();
			}
			if (userList != null && __isset.userList) {
				field.Name = "userList";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, userList.Count));
					foreach (UserRankBean _iter4 in userList)
					{
						_iter4.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (othersUserList != null && __isset.othersUserList) {
				field.Name = "othersUserList";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, othersUserList.Count));
					foreach (UserRankBean _iter5 in othersUserList)
					{
						_iter5.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// The stop marker is what ends the reader's loop. Without it, Read would keep treating
			// the following bytes as field headers.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
