/*
 * Encodes two optional fields, an int time as field 1 and a byte type as field 2, and records in
 * __isset which of them were assigned. The setters mark a field present, Read assigns through
 * those setters, and Write emits only marked fields, so presence survives a round trip.
 */
using System;

namespace Lantevan.Jallabex.Protocol.Race
{
	[Serializable]
	public class CarOperator : Thrift.Protocol.TBase
	{
		private int _time;
		private byte _type;
		/// <summary>
		/// Only the property setters set these flags and nothing in this class clears them, so
		/// assigning zero still counts as present.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				time;
			public bool
				type;
		}
		
		public CarOperator() {
		}
		
		public int time
		{
			get
			{
				return _time;
			}
			set
			{
				this.__isset.time = true;
				this._time = value;
			}
		}
		
		public byte type
		{
			get
			{
				return _type;
			}
			set
			{
				this.__isset.type = true;
				this._type = value;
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
							time = iprot.ReadI32();
						} else { 
							// A field with the right ID but the wrong wire type is skipped, and
							// its flag stays as it was.
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							type = iprot.ReadByte();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CarOperator");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Example: an instance with only time = 5 writes field 1 and the stop marker; a reader
			// then sees type as 0 with its flag false.
			if (__isset.time) {
				field.Name = "time";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(time);
				oprot.WriteFieldEnd();
			}
			if (__isset.type) {
				field.Name = "type";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(type);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
