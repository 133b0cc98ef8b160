/*
 * Carries a join event: a topic id string, a seat byte and the joined participant as a nested
 * EliminationRacingUser. Read and Write use the same flag-based scheme as the other structs here.
 * The nested participant is handed off to its own Read and Write between this field's header and
 * footer. A null topic or user is left out of the output even when flagged.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceElimination
{
	[Serializable]
	public class PublishJoinEliminationRacing : Thrift.Protocol.TBase
	{
		private string _topicId;
		private byte _seat;
		private EliminationRacingUser _joinedUser;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				topicId;
			public bool
				seat;
			public bool
				joinedUser;
		}
		
		public PublishJoinEliminationRacing() {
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
		
		public byte seat
		{
			get
			{
				return _seat;
			}
			set
			{
				this.__isset.seat = true;
				this._seat = value;
			}
		}
		
		public EliminationRacingUser joinedUser
		{
			get
			{
				return _joinedUser;
			}
			set
			{
				this.__isset.joinedUser = true;
				this._joinedUser = value;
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
						if (field.Type == Thrift.Protocol.TType.String) {
							topicId = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							seat = iprot.ReadByte();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						// A fresh EliminationRacingUser is built for each occurrence of field 3,
						// so a repeated field replaces the earlier user rather than merging into
						// it. The nested Read consumes through the inner Stop marker before
						// ReadFieldEnd runs here.
						if (field.Type == Thrift.Protocol.TType.Struct) {
							joinedUser = new EliminationRacingUser();
							joinedUser.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishJoinEliminationRacing");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (topicId != null && __isset.topicId) {
				field.Name = "topicId";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(topicId);
				oprot.WriteFieldEnd();
			}
			if (__isset.seat) {
				field.Name = "seat";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(seat);
				oprot.WriteFieldEnd();
			}
			// The nested write sits between WriteFieldBegin and WriteFieldEnd, so the inner struct
			// is framed as the value of field 3.
			if (joinedUser != null && __isset.joinedUser) {
				field.Name = "joinedUser";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				joinedUser.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
