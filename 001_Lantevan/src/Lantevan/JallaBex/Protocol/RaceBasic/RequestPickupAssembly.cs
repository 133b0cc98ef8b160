/*
 * Carries a car UUID string, a CarAssembly value and a pay-now flag as optional Thrift fields 1 to
 * 3. The setters raise __isset flags and Read assigns through them as fields arrive. Write emits
 * only flagged fields, and CarUUID must also be non-null. The enum travels as a plain I32.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestPickupAssembly : Thrift.Protocol.TBase
	{
		private string _carUUID;
		private CarAssembly _assembly;
		private bool _payNow;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				carUUID;
			public bool
				assembly;
			public bool
				payNow;
		}
		
		public RequestPickupAssembly() {
		}
		
		public string CarUUID
		{
			get
			{
				return _carUUID;
			}
			set
			{
				this.__isset.carUUID = true;
				this._carUUID = value;
			}
		}
		
		public CarAssembly Assembly
		{
			get
			{
				return _assembly;
			}
			set
			{
				this.__isset.assembly = true;
				this._assembly = value;
			}
		}
		
		public bool PayNow
		{
			get
			{
				return _payNow;
			}
			set
			{
				this.__isset.payNow = true;
				this._payNow = value;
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
							CarUUID = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// The cast from int to CarAssembly does not check that the number
							// names a defined member, so any I32 is kept as it is.
							Assembly = (CarAssembly)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							PayNow = iprot.ReadBool();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestPickupAssembly");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Setting CarUUID to null still raises its flag. The null check leaves the field out,
			// and the later fields are still written.
			if (CarUUID != null && __isset.carUUID) {
				field.Name = "carUUID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(CarUUID);
				oprot.WriteFieldEnd();
			}
			if (__isset.assembly) {
				field.Name = "assembly";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				// Writes the enum's underlying number, the same value Read casts back. For
				// example, an Assembly read as 3 is written as 3.
				oprot.WriteI32((int)Assembly);
				oprot.WriteFieldEnd();
			}
			// A false PayNow is written when its flag is up, so the receiver can tell an explicit
			// false from no field.
			if (__isset.payNow) {
				field.Name = "payNow";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(PayNow);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
