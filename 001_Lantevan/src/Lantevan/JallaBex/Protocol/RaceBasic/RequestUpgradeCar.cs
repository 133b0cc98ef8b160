/*
 * Carries the details of a car upgrade as seven optional Thrift fields: UUID and name strings, a
 * CarAssembly value, a double grip, a PurchaseType value, an integer price and an integer master
 * index. Each setter raises its __isset flag. Read walks the fields until Stop and assigns through
 * the setters. Write emits flagged fields in ID order and omits either string when it is null.
 * Both enums cross the wire as I32 numbers and come back through plain casts.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestUpgradeCar : Thrift.Protocol.TBase
	{
		private string _carUUID;
		private string _carName;
		private CarAssembly _assembly;
		private double _grip;
		private Lantevan.JallaBex.Protocol.Common.PurchaseType _purchaseType;
		private int _price;
		private int _masterIndex;
		/// <summary>
		/// One presence flag per field. Write checks these and not the values, so a Price of 0 or a
		/// Grip of 0.0 is sent once assigned and omitted if never assigned.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				carUUID;
			public bool
				carName;
			public bool
				assembly;
			public bool
				grip;
			public bool
				purchaseType;
			public bool
				price;
			public bool
				masterIndex;
		}
		
		public RequestUpgradeCar() {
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
		
		public string CarName
		{
			get
			{
				return _carName;
			}
			set
			{
				this.__isset.carName = true;
				this._carName = value;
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
		
		public double Grip
		{
			get
			{
				return _grip;
			}
			set
			{
				this.__isset.grip = true;
				this._grip = value;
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
		
		public int MasterIndex
		{
			get
			{
				return _masterIndex;
			}
			set
			{
				this.__isset.masterIndex = true;
				this._masterIndex = value;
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
						if (field.Type == Thrift.Protocol.TType.String) {
							CarName = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Assembly = (CarAssembly)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						// Grip must arrive as a Double. An I32 grip of 2 would be skipped, not
						// widened to 2.0.
						if (field.Type == Thrift.Protocol.TType.Double) {
							Grip = iprot.ReadDouble();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// The cast accepts any I32, so a number with no matching PurchaseType
							// member is kept as it is.
							PurchaseType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Price = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							MasterIndex = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// IDs above 7, or any other unknown ID, are skipped whole, so extra fields
					// from a wider sender do not break the read.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestUpgradeCar");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One TField is reused for all seven fields, and each block sets its name, type and ID
			// again before writing the header.
			field = new Thrift.Protocol.TField();
			// Strings need both a non-null value and the flag. A CarUUID assigned null is left
			// out, and the later fields are still written.
			if (CarUUID != null && __isset.carUUID) {
				field.Name = "carUUID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(CarUUID);
				oprot.WriteFieldEnd();
			}
			if (CarName != null && __isset.carName) {
				field.Name = "carName";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(CarName);
				oprot.WriteFieldEnd();
			}
			if (__isset.assembly) {
				field.Name = "assembly";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				// Enums go out as their underlying numbers, matching the casts in Read, so a value
				// comes back unchanged after a round trip.
				oprot.WriteI32((int)Assembly);
				oprot.WriteFieldEnd();
			}
			if (__isset.grip) {
				field.Name = "grip";
				field.Type = Thrift.Protocol.TType.Double;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				// WriteDouble sends the full double, so a grip such as 0.75 arrives exactly as
				// written.
				oprot.WriteDouble(Grip);
				oprot.WriteFieldEnd();
			}
			if (__isset.purchaseType) {
				field.Name = "purchaseType";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)PurchaseType);
				oprot.WriteFieldEnd();
			}
			if (__isset.price) {
				field.Name = "price";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Price);
				oprot.WriteFieldEnd();
			}
			if (__isset.masterIndex) {
				field.Name = "masterIndex";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(MasterIndex);
				oprot.WriteFieldEnd();
			}
			// Stop closes the field list. Without it, Read on the other side would keep reading
			// past this struct.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
