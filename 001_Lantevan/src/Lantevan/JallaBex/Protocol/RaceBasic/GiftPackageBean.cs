/*
 * Holds one gift package record and moves it to and from a Thrift protocol stream. Each property
 * setter stores its value and raises the matching flag in __isset. Write checks those flags to
 * decide which of the eight fields to emit, so a value reaches the output only after it was
 * assigned through its setter or read from input. Read walks the incoming fields until the stop
 * marker, dispatching on field ID and skipping anything whose ID or type it does not expect. Write
 * emits fields in ascending ID order and closes with a stop marker.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class GiftPackageBean : Thrift.Protocol.TBase
	{
		private int _giftID;
		private int _carID;
		private int _price;
		private int _dollor;
		private int _expiredTime;
		private List<int> _paintList;
		private List<int> _decalList;
		private string _url;
		/// <summary>
		/// Per-field presence flags, all false at first. The struct is public, so a caller can
		/// clear a flag directly to drop that field from Write without touching the stored value.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				giftID;
			public bool
				carID;
			public bool
				price;
			public bool
				dollor;
			public bool
				expiredTime;
			public bool
				paintList;
			public bool
				decalList;
			public bool
				url;
		}
		
		/// <summary>
		/// Leaves every flag false, so an instance that is never assigned writes an empty struct:
		/// the begin, the stop marker and the end.
		/// </summary>
		public GiftPackageBean() {
		}
		
		/// <summary>
		/// Assigning 0 still marks the field present, so Write sends 0. A field that was never
		/// assigned also reads back as 0 but is left out of the output.
		/// </summary>
		public int GiftID
		{
			get
			{
				return _giftID;
			}
			set
			{
				this.__isset.giftID = true;
				this._giftID = value;
			}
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
		
		public int Dollor
		{
			get
			{
				return _dollor;
			}
			set
			{
				this.__isset.dollor = true;
				this._dollor = value;
			}
		}
		
		public int ExpiredTime
		{
			get
			{
				return _expiredTime;
			}
			set
			{
				this.__isset.expiredTime = true;
				this._expiredTime = value;
			}
		}
		
		/// <summary>
		/// The setter keeps the caller's list object, so later changes to that list show up in the
		/// next Write. Assigning null still raises the flag, but Write skips null lists.
		/// </summary>
		public List<int> PaintList
		{
			get
			{
				return _paintList;
			}
			set
			{
				this.__isset.paintList = true;
				this._paintList = value;
			}
		}
		
		public List<int> DecalList
		{
			get
			{
				return _decalList;
			}
			set
			{
				this.__isset.decalList = true;
				this._decalList = value;
			}
		}
		
		public string Url
		{
			get
			{
				return _url;
			}
			set
			{
				this.__isset.url = true;
				this._url = value;
			}
		}

		/// <summary>
		/// Reads one field per loop pass until the protocol reports a Stop field. The ReadFieldEnd
		/// after each field and the ReadStructEnd after the loop close what the matching Begin
		/// calls opened. Fields absent from the input keep whatever values and flags this instance
		/// already had.
		/// </summary>
		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				// Case numbers must match the IDs that Write uses. When a field's ID matches but
				// its wire type differs, the value is skipped whole, so the next field header is
				// still read from the right position.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							GiftID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							CarID = iprot.ReadI32();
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
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Dollor = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							ExpiredTime = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								// A fresh list replaces any earlier one, so reading into a reused
								// instance does not append to the old contents. The header's count
								// sets how many values are read; for example, a count of 3 reads
								// exactly three I32 values.
								PaintList = new List<int>();
								Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
								for (int _i0 = 0; _i0 < _list0.Count; ++_i0)
								{
									int _elem0;
									_elem0 = iprot.ReadI32();
									PaintList.Add(_elem0);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								DecalList = new List<int>();
								Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
								for (int _i1 = 0; _i1 < _list1.Count; ++_i1)
								{
									int _elem1;
									_elem1 = iprot.ReadI32();
									DecalList.Add(_elem1);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.String) {
							Url = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// IDs this reader does not know, such as 9, are skipped, so input that carries
					// extra fields still parses.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		/// <summary>
		/// Emits only the flagged fields, in ID order 1 to 8, and always ends with the stop marker
		/// that Read uses to end its loop.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GiftPackageBean");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One TField is reused for every field. Its Name, Type and ID are overwritten before
			// each WriteFieldBegin.
			field = new Thrift.Protocol.TField();
			if (__isset.giftID) {
				field.Name = "giftID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GiftID);
				oprot.WriteFieldEnd();
			}
			if (__isset.carID) {
				field.Name = "carID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(CarID);
				oprot.WriteFieldEnd();
			}
			if (__isset.price) {
				field.Name = "price";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Price);
				oprot.WriteFieldEnd();
			}
			if (__isset.dollor) {
				field.Name = "dollor";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Dollor);
				oprot.WriteFieldEnd();
			}
			if (__isset.expiredTime) {
				field.Name = "expiredTime";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(ExpiredTime);
				oprot.WriteFieldEnd();
			}
			// List fields need both a raised flag and a non-null value. For example, a PaintList
			// that is flagged but null is left out, and a reader then keeps whatever list it
			// already held.
			if (PaintList != null && __isset.paintList) {
				field.Name = "paintList";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				{
					// The header records the element type and the current Count. Read relies on
					// that count to know how many I32 values follow.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, PaintList.Count));
					foreach (int _iter2 in PaintList)
					{
						oprot.WriteI32(_iter2);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (DecalList != null && __isset.decalList) {
				field.Name = "decalList";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, DecalList.Count));
					foreach (int _iter3 in DecalList)
					{
						oprot.WriteI32(_iter3);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// Url follows the same rule as the lists: it is written only when it is flagged and
			// not null.
			if (Url != null && __isset.url) {
				field.Name = "url";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Url);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
