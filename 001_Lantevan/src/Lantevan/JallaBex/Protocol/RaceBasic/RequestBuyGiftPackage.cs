/*
 * Serializes five optional fields: GiftID (I32, id 1); Guid, RequestCode and Md5 (strings, ids 2
 * to 4); and Price (I32, id 5). Each setter raises its own Isset flag. Write walks ids 1 to 5 in
 * order, emitting integer fields on the flag alone and string fields only when they are both
 * flagged and non-null. Read dispatches every incoming field by id and wire type until Stop,
 * skipping unknown ids and mismatched types.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestBuyGiftPackage : Thrift.Protocol.TBase
	{
		private int _giftID;
		private string _guid;
		private string _requestCode;
		private string _md5;
		private int _price;
		/// <summary>
		/// Flags are raised by the setters and by Read, and are never lowered. An assigned GiftID
		/// or Price of 0 is therefore still sent, while an unassigned one is not.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				giftID;
			public bool
				guid;
			public bool
				requestCode;
			public bool
				md5;
			public bool
				price;
		}
		
		public RequestBuyGiftPackage() {
		}
		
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
		
		public string Guid
		{
			get
			{
				return _guid;
			}
			set
			{
				this.__isset.guid = true;
				this._guid = value;
			}
		}
		
		public string RequestCode
		{
			get
			{
				return _requestCode;
			}
			set
			{
				this.__isset.requestCode = true;
				this._requestCode = value;
			}
		}
		
		public string Md5
		{
			get
			{
				return _md5;
			}
			set
			{
				this.__isset.md5 = true;
				this._md5 = value;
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
							GiftID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						// Ids 2, 3 and 4 share the string type, so id alone tells them apart. A
						// sender that swaps ids 2 and 3 lands its values in the other property,
						// with no type mismatch to catch it.
						if (field.Type == Thrift.Protocol.TType.String) {
							Guid = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.String) {
							RequestCode = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.String) {
							Md5 = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestBuyGiftPackage");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// A single TField is reused for every field. Each branch overwrites Name, Type and ID
			// before WriteFieldBegin, so no value carries over from the previous field.
			field = new Thrift.Protocol.TField();
			if (__isset.giftID) {
				field.Name = "giftID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GiftID);
				oprot.WriteFieldEnd();
			}
			// Example: Guid = null raises the guid flag, but the null check skips field 2. The
			// reader then sees Guid as null, with its flag false.
			if (Guid != null && __isset.guid) {
				field.Name = "guid";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Guid);
				oprot.WriteFieldEnd();
			}
			if (RequestCode != null && __isset.requestCode) {
				field.Name = "requestCode";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(RequestCode);
				oprot.WriteFieldEnd();
			}
			if (Md5 != null && __isset.md5) {
				field.Name = "md5";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Md5);
				oprot.WriteFieldEnd();
			}
			// Price is written last, as id 5. Price = 0 assigned is sent, while a Price never
			// assigned is left out.
			if (__isset.price) {
				field.Name = "price";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Price);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
