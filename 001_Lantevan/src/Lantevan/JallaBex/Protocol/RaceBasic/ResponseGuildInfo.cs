/*
 * Holds a reply made of a GuildInfo struct, two FriendInfo lists, a bool and an int, each
 * optional. Read loops over field headers until the stop marker and switches on IDs 1 to 5. It
 * delegates each nested GuildInfo or FriendInfo to its own Read on the same protocol, and skips
 * mismatched types and unknown IDs. Write mirrors that order. It emits a field only when its
 * __isset flag is raised and, for reference fields, when the value is non-null. ResponseJoinGuild
 * nests this class whole as its field 1.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponseGuildInfo : Thrift.Protocol.TBase
	{
		private GuildInfo _userGuildData;
		private System.Collections.Generic.List<FriendInfo> _userClubMembers;
		private System.Collections.Generic.List<FriendInfo> _applicants;
		private bool _isLocked;
		private int _gloryID;
		/// <summary>
		/// Each setter raises its flag. Read assigns through the properties, so every field it
		/// decodes is marked set and would be written back out by Write.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				userGuildData;
			public bool
				userClubMembers;
			public bool
				applicants;
			public bool
				isLocked;
			public bool
				gloryID;
		}
		
		public ResponseGuildInfo() {
		}
		
		public GuildInfo UserGuildData
		{
			get
			{
				return _userGuildData;
			}
			set
			{
				this.__isset.userGuildData = true;
				this._userGuildData = value;
			}
		}
		
		public System.Collections.Generic.List<FriendInfo> UserClubMembers
		{
			get
			{
				return _userClubMembers;
			}
			set
			{
				this.__isset.userClubMembers = true;
				this._userClubMembers = value;
			}
		}
		
		public System.Collections.Generic.List<FriendInfo> Applicants
		{
			get
			{
				return _applicants;
			}
			set
			{
				this.__isset.applicants = true;
				this._applicants = value;
			}
		}
		
		public bool IsLocked
		{
			get
			{
				return _isLocked;
			}
			set
			{
				this.__isset.isLocked = true;
				this._isLocked = value;
			}
		}
		
		public int GloryID
		{
			get
			{
				return _gloryID;
			}
			set
			{
				this.__isset.gloryID = true;
				this._gloryID = value;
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
							UserGuildData = new GuildInfo();
							UserGuildData.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								// Members and applicants share the same element loop. The repeated
								// local names _list and _elem compile because each case declares
								// them inside its own inner block.
								UserClubMembers = new System.Collections.Generic.List<FriendInfo>();
								Thrift.Protocol.TList _list = iprot.ReadListBegin();
								for (int _i = 0; _i < _list.Count; ++_i)
								{
									FriendInfo _elem = new FriendInfo();
									_elem.Read(iprot);
									UserClubMembers.Add(_elem);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								Applicants = new System.Collections.Generic.List<FriendInfo>();
								Thrift.Protocol.TList _list = iprot.ReadListBegin();
								for (int _i = 0; _i < _list.Count; ++_i)
								{
									FriendInfo _elem = new FriendInfo();
									_elem.Read(iprot);
									Applicants.Add(_elem);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							// A bool sent as false still arrives marked set. IsLocked then reads
							// false whether the value was sent or never sent, and only
							// __isset.isLocked tells the two apart.
							IsLocked = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// The value is taken only when the wire type is I32. Any other type is
							// skipped, and the previous GloryID remains.
							GloryID = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseGuildInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (UserGuildData != null && __isset.userGuildData) {
				field.Name = "userGuildData";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				UserGuildData.Write(oprot);
				oprot.WriteFieldEnd();
			}
			// An empty list is still written, as a list header with count 0, while a null list is
			// left out entirely.
			if (UserClubMembers != null && __isset.userClubMembers) {
				field.Name = "userClubMembers";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, UserClubMembers.Count));
					foreach (FriendInfo _iter in UserClubMembers)
					{
						_iter.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (Applicants != null && __isset.applicants) {
				field.Name = "applicants";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Applicants.Count));
					foreach (FriendInfo _iter in Applicants)
					{
						_iter.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// There is no null check for the bool and int fields. They are written whenever their
			// flag is set, including when they hold default values.
			if (__isset.isLocked) {
				field.Name = "isLocked";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(IsLocked);
				oprot.WriteFieldEnd();
			}
			if (__isset.gloryID) {
				field.Name = "gloryID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GloryID);
				oprot.WriteFieldEnd();
			}
			// Ends the field sequence so that a reader's loop on TType.Stop terminates.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
