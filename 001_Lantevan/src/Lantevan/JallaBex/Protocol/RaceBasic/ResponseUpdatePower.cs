/*
 * Holds one optional 32-bit value and moves it to and from a Thrift protocol stream as a struct.
 * Setting FuelCount marks it present in __isset, and Read sets it through that property. Write
 * emits field 1 only when the mark is set, so an unset count is left out rather than sent as 0.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponseUpdatePower : Thrift.Protocol.TBase
	{
		private int _fuelCount;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				fuelCount;
		}
		
		public ResponseUpdatePower() {
		}
		
		public int FuelCount
		{
			get
			{
				return _fuelCount;
			}
			set
			{
				// Any assignment, including 0, marks the field present, and that mark is the only
				// way Write will emit it.
				this.__isset.fuelCount = true;
				this._fuelCount = value;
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
							FuelCount = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseUpdatePower");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field = new Thrift.Protocol.TField();
			if (__isset.fuelCount) {
				field.Name = "fuelCount";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(FuelCount);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
