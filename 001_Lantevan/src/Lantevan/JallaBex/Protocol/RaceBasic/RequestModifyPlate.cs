/*
 * Serializes a plate change request with four optional fields: a PurchaseType (1, as i32), a price
 * (2, i32), a car UUID (3, string) and a plate (4, string). Setters raise flags in __isset, Write
 * emits only flagged fields in ID order, and Read assigns through the setters when the ID and wire
 * type match, skipping anything else.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestModifyPlate : Thrift.Protocol.TBase
	{
		private Lantevan.JallaBex.Protocol.Common.PurchaseType _purchaseType;
		private int _price;
		private string _carUUID;
		private string _plate;
		/// <summary>
		/// Flags record assignment, not value: Price = 0 counts as set and is written.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				purchaseType;
			public bool
				price;
			public bool
				carUUID;
			public bool
				plate;
		}
		
		public RequestModifyPlate() {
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
		
		public string Plate
		{
			get
			{
				return _plate;
			}
			set
			{
				this.__isset.plate = true;
				this._plate = value;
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
							// The i32 is cast to PurchaseType without checking that a named member
							// exists.
							PurchaseType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Price = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						// Fields 3 and 4 are both strings, so only the ID tells them apart; a peer
						// swapping the tags would swap CarUUID and Plate.
						if (field.Type == Thrift.Protocol.TType.String) {
							CarUUID = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.String) {
							Plate = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestModifyPlate");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One TField is reused across all four blocks, each resetting Name, Type and ID.
			field = new Thrift.Protocol.TField();
			if (__isset.purchaseType) {
				field.Name = "purchaseType";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				// Written as the enum's underlying int, matching the cast back in Read.
				oprot.WriteI32((int)PurchaseType);
				oprot.WriteFieldEnd();
			}
			if (__isset.price) {
				field.Name = "price";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Price);
				oprot.WriteFieldEnd();
			}
			// String fields need a non-null value as well as the flag; null leaves the field out
			// though the flag stays up.
			if (CarUUID != null && __isset.carUUID) {
				field.Name = "carUUID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(CarUUID);
				oprot.WriteFieldEnd();
			}
			if (Plate != null && __isset.plate) {
				field.Name = "plate";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Plate);
				oprot.WriteFieldEnd();
			}
			// The stop marker ends the struct even when nothing was flagged, giving an empty
			// message.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
