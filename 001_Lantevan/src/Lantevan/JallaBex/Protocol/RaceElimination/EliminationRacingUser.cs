/*
 * Carries one participant's profile (a player ID, name, level, a fuid string and the charm, model
 * and achivement counters) and reads and writes it as a Thrift struct. Setters raise per-field
 * flags in __isset. Read assigns through the setters, so only fields present in the stream with
 * the expected type become flagged. Write emits flagged fields in ID order 1 to 7 and skips the
 * string fields when they are null. PublishJoinEliminationRacing nests this struct as its field 3
 * and calls Read and Write on it directly.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceElimination
{
	[Serializable]
	public class EliminationRacingUser : Thrift.Protocol.TBase
	{
		private int _playerID;
		private string _userName;
		private int _userLevel;
		private string _fuid;
		private int _charm;
		private int _model;
		private int _achivement;
		/// <summary>
		/// Presence flags. An int left at its default 0 is not written unless its setter has been
		/// called, so a deliberate 0 must be assigned before it reaches the wire.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				playerID;
			public bool
				userName;
			public bool
				userLevel;
			public bool
				fuid;
			public bool
				charm;
			public bool
				model;
			public bool
				achivement;
		}
		
		public EliminationRacingUser() {
		}
		
		public int PlayerID
		{
			get
			{
				return _playerID;
			}
			set
			{
				this.__isset.playerID = true;
				this._playerID = value;
			}
		}
		
		public string UserName
		{
			get
			{
				return _userName;
			}
			set
			{
				this.__isset.userName = true;
				this._userName = value;
			}
		}
		
		public int UserLevel
		{
			get
			{
				return _userLevel;
			}
			set
			{
				this.__isset.userLevel = true;
				this._userLevel = value;
			}
		}
		
		public string Fuid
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
		
		public int Charm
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
		
		public int Model
		{
			get
			{
				return _model;
			}
			set
			{
				this.__isset.model = true;
				this._model = value;
			}
		}
		
		public int Achivement
		{
			get
			{
				return _achivement;
			}
			set
			{
				this.__isset.achivement = true;
				this._achivement = value;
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
				// Unknown IDs are skipped by their wire type, so a stream carrying extra fields
				// still parses. A known ID with an unexpected type is skipped too, and its flag
				// stays false.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// Assigning through the property rather than the backing field is what
							// marks the flag, so Write will later emit this field.
							PlayerID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							UserName = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							UserLevel = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.String) {
							Fuid = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Charm = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Model = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Achivement = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EliminationRacingUser");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// The field IDs and types here must match those in Read, since the two sides agree
			// only by ID and wire type.
			if (__isset.playerID) {
				field.Name = "playerID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(PlayerID);
				oprot.WriteFieldEnd();
			}
			// A null name is omitted even when flagged. For example, UserName = null sets the
			// flag, but Write emits nothing for ID 2.
			if (UserName != null && __isset.userName) {
				field.Name = "userName";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(UserName);
				oprot.WriteFieldEnd();
			}
			if (__isset.userLevel) {
				field.Name = "userLevel";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(UserLevel);
				oprot.WriteFieldEnd();
			}
			if (Fuid != null && __isset.fuid) {
				field.Name = "fuid";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Fuid);
				oprot.WriteFieldEnd();
			}
			if (__isset.charm) {
				field.Name = "charm";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Charm);
				oprot.WriteFieldEnd();
			}
			if (__isset.model) {
				field.Name = "model";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Model);
				oprot.WriteFieldEnd();
			}
			if (__isset.achivement) {
				field.Name = "achivement";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Achivement);
				oprot.WriteFieldEnd();
			}
			// WriteFieldStop ends the struct, and Read's loop breaks when it meets this marker.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
