/*
 * Serializes a car design request with eight optional fields: a change value, a decal index, gold
 * and dollar costs, two purchase types, a uid string and a version number, tagged 1 to 8. Each
 * setter stores its value and raises the matching __isset flag. Write walks the fields in ID order
 * and emits only flagged ones, while Read dispatches on field ID and assigns through the setters.
 * The two PurchaseType fields travel as plain i32 numbers and are cast back on read.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestDesignCar : Thrift.Protocol.TBase
	{
		private int _changeValue;
		private short _decalIndex;
		private int _goldCost;
		private int _dollarCost;
		private Lantevan.JallaBex.Protocol.Common.PurchaseType _decalType;
		private Lantevan.JallaBex.Protocol.Common.PurchaseType _colorType;
		private string _uid;
		private int _version;
		/// <summary>
		/// Flags track which of the eight fields were assigned, independent of their values; a
		/// value equal to the type default is still sent when flagged.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				changeValue;
			public bool
				decalIndex;
			public bool
				goldCost;
			public bool
				dollarCost;
			public bool
				decalType;
			public bool
				colorType;
			public bool
				uid;
			public bool
				version;
		}
		
		public RequestDesignCar() {
		}
		
		public int ChangeValue
		{
			get
			{
				return _changeValue;
			}
			set
			{
				this.__isset.changeValue = true;
				this._changeValue = value;
			}
		}
		
		public short DecalIndex
		{
			get
			{
				return _decalIndex;
			}
			set
			{
				this.__isset.decalIndex = true;
				this._decalIndex = value;
			}
		}
		
		public int GoldCost
		{
			get
			{
				return _goldCost;
			}
			set
			{
				this.__isset.goldCost = true;
				this._goldCost = value;
			}
		}
		
		public int DollarCost
		{
			get
			{
				return _dollarCost;
			}
			set
			{
				this.__isset.dollarCost = true;
				this._dollarCost = value;
			}
		}
		
		public Lantevan.JallaBex.Protocol.Common.PurchaseType DecalType
		{
			get
			{
				return _decalType;
			}
			set
			{
				this.__isset.decalType = true;
				this._decalType = value;
			}
		}
		
		public Lantevan.JallaBex.Protocol.Common.PurchaseType ColorType
		{
			get
			{
				return _colorType;
			}
			set
			{
				this.__isset.colorType = true;
				this._colorType = value;
			}
		}
		
		public string Uid
		{
			get
			{
				return _uid;
			}
			set
			{
				this.__isset.uid = true;
				this._uid = value;
			}
		}
		
		public int Version
		{
			get
			{
				return _version;
			}
			set
			{
				this.__isset.version = true;
				this._version = value;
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
				// Each case accepts one wire type only; a mismatch such as field 2 arriving as i32
				// instead of i16 is skipped, leaving DecalIndex and its flag as they were.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							ChangeValue = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						// DecalIndex is the only 16-bit field here, so a peer must write it as i16
						// for it to be accepted.
						if (field.Type == Thrift.Protocol.TType.I16) {
							DecalIndex = iprot.ReadI16();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							GoldCost = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							DollarCost = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// The i32 is cast straight to PurchaseType, so a number with no named
							// member is kept as that raw value.
							DecalType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							ColorType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.String) {
							Uid = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Version = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unrecognised IDs are skipped, so input with extra fields still reads.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestDesignCar");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// The same TField is reused for every field, each block resetting Name, Type and ID
			// first.
			field = new Thrift.Protocol.TField();
			if (__isset.changeValue) {
				field.Name = "changeValue";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(ChangeValue);
				oprot.WriteFieldEnd();
			}
			if (__isset.decalIndex) {
				field.Name = "decalIndex";
				field.Type = Thrift.Protocol.TType.I16;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI16(DecalIndex);
				oprot.WriteFieldEnd();
			}
			if (__isset.goldCost) {
				field.Name = "goldCost";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GoldCost);
				oprot.WriteFieldEnd();
			}
			if (__isset.dollarCost) {
				field.Name = "dollarCost";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(DollarCost);
				oprot.WriteFieldEnd();
			}
			if (__isset.decalType) {
				field.Name = "decalType";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				// Enums are written as their underlying int, mirroring the cast in Read; for
				// example a DecalType whose underlying value is 3 goes out as i32 3.
				oprot.WriteI32((int)DecalType);
				oprot.WriteFieldEnd();
			}
			if (__isset.colorType) {
				field.Name = "colorType";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)ColorType);
				oprot.WriteFieldEnd();
			}
			// Uid must be both flagged and non-null to be sent; the other seven fields are value
			// types and need only the flag.
			if (Uid != null && __isset.uid) {
				field.Name = "uid";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Uid);
				oprot.WriteFieldEnd();
			}
			// Tags 1 to 8 are already taken; a peer's Read matches fields by these numbers alone.
			if (__isset.version) {
				field.Name = "version";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Version);
				oprot.WriteFieldEnd();
			}
			// The stop marker closes the field list and is written even when no field is flagged.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
