/*
 * Carries a submitted result: a topic id, a round number, a seat and a race id, with round and
 * seat as single bytes and the ids as strings. Each setter flags its field in __isset. Read fills
 * fields through the setters as they arrive with matching types. Write emits only flagged fields,
 * in ID order 1 to 4, and leaves out null strings. Round and seat share the Byte wire type, so
 * only their IDs 2 and 3 tell them apart.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceElimination
{
	[Serializable]
	public class PublishSubmitEliminationResult : Thrift.Protocol.TBase
	{
		private string _topicId;
		private byte _round;
		private byte _seat;
		private string _raceId;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				topicId;
			public bool
				round;
			public bool
				seat;
			public bool
				raceId;
		}
		
		public PublishSubmitEliminationResult() {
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
		
		public byte round
		{
			get
			{
				return _round;
			}
			set
			{
				this.__isset.round = true;
				this._round = value;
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
		
		public string raceId
		{
			get
			{
				return _raceId;
			}
			set
			{
				this.__isset.raceId = true;
				this._raceId = value;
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
				// Dispatch is by ID first and type second. For example, a String arriving as ID 2
				// is skipped rather than read as round, and round keeps its previous value and
				// flag.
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
							round = iprot.ReadByte();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							seat = iprot.ReadByte();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.String) {
							raceId = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishSubmitEliminationResult");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// The single TField is overwritten in each block with name, type and ID. Blocks can be
			// reordered only if each one still sets all three.
			field = new Thrift.Protocol.TField();
			if (topicId != null && __isset.topicId) {
				field.Name = "topicId";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(topicId);
				oprot.WriteFieldEnd();
			}
			// A round of 0 is written only when the setter was called, so an untouched object
			// sends no round at all.
			if (__isset.round) {
				field.Name = "round";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(round);
				oprot.WriteFieldEnd();
			}
			if (__isset.seat) {
				field.Name = "seat";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(seat);
				oprot.WriteFieldEnd();
			}
			if (raceId != null && __isset.raceId) {
				field.Name = "raceId";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(raceId);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
