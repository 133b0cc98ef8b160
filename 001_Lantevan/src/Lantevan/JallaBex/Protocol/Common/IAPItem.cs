/*
 * Thrift struct for one in-app purchase offer, with twelve optional fields numbered 1 to 12. Each
 * property setter also raises that field's flag in __isset; Read fills fields through those
 * setters, and Write sends only the flagged fields, in ID order, followed by the stop marker. A
 * field left at its default is therefore sent only if something assigned it.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class IAPItem : Thrift.Protocol.TBase
	{
		private int _id;
		private string _googlePlayId;
		private IAPType _type;
		private double _price;
		private int _baseAmount;
		private double _multiplier;
		private double _additional;
		private bool _isRecommended;
		private bool _isSelected;
		private bool _isHot;
		private bool _isBestValue;
		private int _dollarAmount;
		/// <summary>
		/// One flag per field, all false on a new object; nothing in this class lowers them, so a
		/// field once set goes out in every later Write. Assigning 0 or false still raises the flag
		/// and sends the value, which lets a receiver tell an explicit zero from an absent field.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				id;
			public bool
				googlePlayId;
			public bool
				type;
			public bool
				price;
			public bool
				baseAmount;
			public bool
				multiplier;
			public bool
				additional;
			public bool
				isRecommended;
			public bool
				isSelected;
			public bool
				isHot;
			public bool
				isBestValue;
			public bool
				dollarAmount;
		}
		
		public IAPItem() {
		}
		
		public int Id
		{
			get
			{
				return _id;
			}
			set
			{
				this.__isset.id = true;
				this._id = value;
			}
		}
		
		public string googlePlayId
		{
			get
			{
				return _googlePlayId;
			}
			set
			{
				this.__isset.googlePlayId = true;
				this._googlePlayId = value;
			}
		}
		
		public IAPType Type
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
		
		public double Price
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
		
		public int BaseAmount
		{
			get
			{
				return _baseAmount;
			}
			set
			{
				this.__isset.baseAmount = true;
				this._baseAmount = value;
			}
		}
		
		public double Multiplier
		{
			get
			{
				return _multiplier;
			}
			set
			{
				this.__isset.multiplier = true;
				this._multiplier = value;
			}
		}
		
		public double Additional
		{
			get
			{
				return _additional;
			}
			set
			{
				this.__isset.additional = true;
				this._additional = value;
			}
		}
		
		public bool IsRecommended
		{
			get
			{
				return _isRecommended;
			}
			set
			{
				this.__isset.isRecommended = true;
				this._isRecommended = value;
			}
		}
		
		public bool IsSelected
		{
			get
			{
				return _isSelected;
			}
			set
			{
				this.__isset.isSelected = true;
				this._isSelected = value;
			}
		}
		
		public bool IsHot
		{
			get
			{
				return _isHot;
			}
			set
			{
				this.__isset.isHot = true;
				this._isHot = value;
			}
		}
		
		public bool IsBestValue
		{
			get
			{
				return _isBestValue;
			}
			set
			{
				this.__isset.isBestValue = true;
				this._isBestValue = value;
			}
		}
		
		public int dollarAmount
		{
			get
			{
				return _dollarAmount;
			}
			set
			{
				this.__isset.dollarAmount = true;
				this._dollarAmount = value;
			}
		}

		/// <summary>
		/// Read does not reset the object first: a field missing from the stream keeps its earlier
		/// value and flag, so reading into a reused IAPItem can mix old and new data.
		/// </summary>
		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				// Each field arrives as a header of wire type and ID; a header of type Stop ends
				// the struct.
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						// A field whose wire type differs from the expected one is skipped by its
						// own type rather than read, and the property keeps its value and flag;
						// for example field 1 sent as a string leaves Id at 0 and unset.
						if (field.Type == Thrift.Protocol.TType.I32) {
							Id = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							googlePlayId = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// The raw integer is cast to IAPType unchecked, so a number outside
							// the enum's named members still becomes an IAPType value.
							Type = (IAPType)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.Double) {
							// Price, Multiplier and Additional travel as doubles, while BaseAmount
							// and dollarAmount travel as 32-bit ints.
							Price = iprot.ReadDouble();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							BaseAmount = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.Double) {
							Multiplier = iprot.ReadDouble();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.Double) {
							Additional = iprot.ReadDouble();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							IsRecommended = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							IsSelected = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							IsHot = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							IsBestValue = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == Thrift.Protocol.TType.I32) {
							dollarAmount = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// IDs 13 and up, 0 or negative are skipped, so a message with more fields than
					// these twelve still reads.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// ReadFieldEnd closes every field, whether read, skipped for a type mismatch or
				// skipped as unknown.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("IAPItem");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One TField header is reused for every field; its name, type and ID are overwritten
			// before each WriteFieldBegin.
			field = new Thrift.Protocol.TField();
			if (__isset.id) {
				field.Name = "id";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Id);
				oprot.WriteFieldEnd();
			}
			// The string field needs both its flag and a non-null value: setting googlePlayId to
			// null raises the flag yet writes nothing, so the receiver sees the field as absent.
			if (googlePlayId != null && __isset.googlePlayId) {
				field.Name = "googlePlayId";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(googlePlayId);
				oprot.WriteFieldEnd();
			}
			if (__isset.type) {
				field.Name = "type";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				// The enum goes out as its underlying int, matching the cast in Read.
				oprot.WriteI32((int)Type);
				oprot.WriteFieldEnd();
			}
			// Example: with only Id = 5 and Price = 0.99 assigned, Write emits field 1 as I32 and
			// field 4 as Double, then the stop marker; the other ten fields are left out.
			if (__isset.price) {
				field.Name = "price";
				field.Type = Thrift.Protocol.TType.Double;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteDouble(Price);
				oprot.WriteFieldEnd();
			}
			if (__isset.baseAmount) {
				field.Name = "baseAmount";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(BaseAmount);
				oprot.WriteFieldEnd();
			}
			if (__isset.multiplier) {
				field.Name = "multiplier";
				field.Type = Thrift.Protocol.TType.Double;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteDouble(Multiplier);
				oprot.WriteFieldEnd();
			}
			if (__isset.additional) {
				field.Name = "additional";
				field.Type = Thrift.Protocol.TType.Double;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteDouble(Additional);
				oprot.WriteFieldEnd();
			}
			if (__isset.isRecommended) {
				field.Name = "isRecommended";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(IsRecommended);
				oprot.WriteFieldEnd();
			}
			if (__isset.isSelected) {
				field.Name = "isSelected";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(IsSelected);
				oprot.WriteFieldEnd();
			}
			if (__isset.isHot) {
				field.Name = "isHot";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 10;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(IsHot);
				oprot.WriteFieldEnd();
			}
			if (__isset.isBestValue) {
				field.Name = "isBestValue";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 11;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(IsBestValue);
				oprot.WriteFieldEnd();
			}
			if (__isset.dollarAmount) {
				field.Name = "dollarAmount";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 12;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(dollarAmount);
				oprot.WriteFieldEnd();
			}
			// The stop marker is what ends a Read loop over this struct.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
