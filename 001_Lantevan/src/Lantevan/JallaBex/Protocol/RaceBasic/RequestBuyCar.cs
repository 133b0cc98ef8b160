/*
 * Serializes three optional fields, all sent as I32: CarID (id 1), PurchaseType (id 2, an enum
 * carried as its integer value) and Price (id 3). Setters raise Isset flags. Write emits only the
 * flagged fields, in id order. Read dispatches each field by id and type, so the order on the wire
 * does not matter to it.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestBuyCar : Thrift.Protocol.TBase
	{
		private int _carID;
		private Lantevan.JallaBex.Protocol.Common.PurchaseType _purchaseType;
		private int _price;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				carID;
			public bool
				purchaseType;
			public bool
				price;
		}
		
		public RequestBuyCar() {
		}
		
		public int CarID
		{
			get
			{
				return _carID;
			}
			set
			{
				this.__isset.carID = true;
				this._carID = value;
			}
		}
		
		public Lantevan.JallaBex.Protocol.Common.PurchaseType PurchaseType
		{
			get
			{
				return _purchaseType;
			}
			set
			{
				this.__isset.purchaseType = true;
				this._purchaseType = value;
			}
		}
		
		public int Price
		{
			get
			{
				return _price;
			}
			set
			{
				this.__isset.price = true;
				this._price = value;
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
							CarID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// The cast from the raw integer performs no range check. An integer
							// with no named enum member, such as 99, is stored as a PurchaseType
							// whose value is 99.
							PurchaseType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Price = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestBuyCar");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.carID) {
				field.Name = "carID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(CarID);
				oprot.WriteFieldEnd();
			}
			if (__isset.purchaseType) {
				field.Name = "purchaseType";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				// The enum is cast back to its integer, so any value read in round-trips
				// unchanged.
				oprot.WriteI32((int)PurchaseType);
				oprot.WriteFieldEnd();
			}
			// Example: an object with only CarID = 7 and Price = 500 assigned writes fields 1 and
			// 3, then the stop marker. The reader's PurchaseType stays at its default 0 value,
			// with its flag false.
			if (__isset.price) {
				field.Name = "price";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Price);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
