/*
 * Holds a pairing of two sides, A and B, each with a seat byte, a MathResult status and a race id
 * string, and moves it to and from a Thrift protocol. Every property setter raises the matching
 * flag in __isset, and Read fills the object through those setters, so after a read the flags show
 * which fields the stream carried. Write checks the same flags and emits only flagged fields, in
 * ascending ID order. An unset field is therefore absent on the wire rather than sent as zero or
 * null.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceElimination
{
	[Serializable]
	public class EliminationRacingMatcher : Thrift.Protocol.TBase
	{
		private byte _seat_A;
		private byte _seat_B;
		private Lantevan.Jallabex.Protocol.Race.MathResult _status_A;
		private Lantevan.Jallabex.Protocol.Race.MathResult _status_B;
		private string _raceId_A;
		private string _raceId_B;
		/// <summary>
		/// Presence flags, one per field, all false by default, so a fresh object writes an empty
		/// struct. Read never clears them, so a reused instance keeps the flags from earlier reads
		/// or assignments.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				seat_A;
			public bool
				seat_B;
			public bool
				status_A;
			public bool
				status_B;
			public bool
				raceId_A;
			public bool
				raceId_B;
		}
		
		public EliminationRacingMatcher() {
		}
		
		public byte seat_A
		{
			get
			{
				return _seat_A;
			}
			set
			{
				this.__isset.seat_A = true;
				this._seat_A = value;
			}
		}
		
		public byte seat_B
		{
			get
			{
				return _seat_B;
			}
			set
			{
				this.__isset.seat_B = true;
				this._seat_B = value;
			}
		}
		
		public Lantevan.Jallabex.Protocol.Race.MathResult status_A
		{
			get
			{
				return _status_A;
			}
			set
			{
				this.__isset.status_A = true;
				this._status_A = value;
			}
		}
		
		public Lantevan.Jallabex.Protocol.Race.MathResult status_B
		{
			get
			{
				return _status_B;
			}
			set
			{
				this.__isset.status_B = true;
				this._status_B = value;
			}
		}
		
		public string raceId_A
		{
			get
			{
				return _raceId_A;
			}
			set
			{
				this.__isset.raceId_A = true;
				this._raceId_A = value;
			}
		}
		
		public string raceId_B
		{
			get
			{
				return _raceId_B;
			}
			set
			{
				this.__isset.raceId_B = true;
				this._raceId_B = value;
			}
		}

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			// Loops field by field until the Stop marker. A known ID arriving with a different
			// wire type is skipped, and the property and its flag are left untouched. If an ID
			// repeats, the later value wins.
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							seat_A = iprot.ReadByte();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							seat_B = iprot.ReadByte();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// The 32-bit value is cast to MathResult without a range check, so a
							// number that names no member is kept as it is.
							status_A = (Lantevan.Jallabex.Protocol.Race.MathResult)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							status_B = (Lantevan.Jallabex.Protocol.Race.MathResult)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.String) {
							raceId_A = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.String) {
							raceId_B = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EliminationRacingMatcher");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One TField instance serves every field. Each block sets name, type and ID before
			// WriteFieldBegin, so no values carry over from the previous field.
			field = new Thrift.Protocol.TField();
			if (__isset.seat_A) {
				field.Name = "seat_A";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(seat_A);
				oprot.WriteFieldEnd();
			}
			if (__isset.seat_B) {
				field.Name = "seat_B";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(seat_B);
				oprot.WriteFieldEnd();
			}
			if (__isset.status_A) {
				field.Name = "status_A";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)status_A);
				oprot.WriteFieldEnd();
			}
			if (__isset.status_B) {
				field.Name = "status_B";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)status_B);
				oprot.WriteFieldEnd();
			}
			// Strings need both the flag and a non-null value. Assigning null through the setter
			// still sets the flag, yet the field is then omitted.
			if (raceId_A != null && __isset.raceId_A) {
				field.Name = "raceId_A";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(raceId_A);
				oprot.WriteFieldEnd();
			}
			if (raceId_B != null && __isset.raceId_B) {
				field.Name = "raceId_B";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(raceId_B);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
