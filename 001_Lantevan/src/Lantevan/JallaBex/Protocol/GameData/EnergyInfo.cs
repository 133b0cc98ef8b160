/*
 * Holds five 32-bit values, current, full_time, refresh_seconds, amount and recover_value, under
 * field IDs 1 to 5, and converts them to and from a Thrift protocol stream. Every setter marks its
 * flag in __isset, and Read fills the properties through the setters. Write emits only the flagged
 * fields, in ID order, ending with a Stop marker. Read dispatches on the numeric ID and requires
 * the I32 wire type. Anything else is skipped, so a field sent with another type leaves its
 * property and flag as they were.
 */
using System;

namespace Lantevan.Jallabex.Protocol.GameData
{
	[Serializable]
	public class EnergyInfo : Thrift.Protocol.TBase
	{
		private int _current;
		private int _full_time;
		private int _refresh_seconds;
		private int _amount;
		private int _recover_value;
		/// <summary>
		/// One flag per field. A freshly built instance has all flags false, so its Write produces
		/// only the struct header and a Stop marker.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				current;
			public bool
				full_time;
			public bool
				refresh_seconds;
			public bool
				amount;
			public bool
				recover_value;
		}
		
		public EnergyInfo() {
		}
		
		public int current
		{
			get
			{
				return _current;
			}
			set
			{
				this.__isset.current = true;
				this._current = value;
			}
		}
		
		public int full_time
		{
			get
			{
				return _full_time;
			}
			set
			{
				this.__isset.full_time = true;
				this._full_time = value;
			}
		}
		
		public int refresh_seconds
		{
			get
			{
				return _refresh_seconds;
			}
			set
			{
				this.__isset.refresh_seconds = true;
				this._refresh_seconds = value;
			}
		}
		
		public int amount
		{
			get
			{
				return _amount;
			}
			set
			{
				this.__isset.amount = true;
				this._amount = value;
			}
		}
		
		public int recover_value
		{
			get
			{
				return _recover_value;
			}
			set
			{
				this.__isset.recover_value = true;
				this._recover_value = value;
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
				// These field IDs must stay in step with the IDs used in Write. Changing one side
				// alone would send values into the wrong property or drop them.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							current = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							full_time = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							refresh_seconds = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							amount = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							recover_value = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs are skipped according to their declared type, which lets the
					// reader move past values of any shape, including nested structs or lists.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EnergyInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One TField instance is reused for every field; its name, type and ID are reassigned
			// before each WriteFieldBegin.
			field = new Thrift.Protocol.TField();
			if (__isset.current) {
				field.Name = "current";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(current);
				oprot.WriteFieldEnd();
			}
			if (__isset.full_time) {
				field.Name = "full_time";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(full_time);
				oprot.WriteFieldEnd();
			}
			if (__isset.refresh_seconds) {
				field.Name = "refresh_seconds";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(refresh_seconds);
				oprot.WriteFieldEnd();
			}
			if (__isset.amount) {
				field.Name = "amount";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(amount);
				oprot.WriteFieldEnd();
			}
			if (__isset.recover_value) {
				field.Name = "recover_value";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(recover_value);
				oprot.WriteFieldEnd();
			}
			// The Stop marker ends the field list; without it, the Read loop above would never
			// reach its exit.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
