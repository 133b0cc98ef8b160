/*
 * Carries three values, an integer car ID, an integer new price and an icon URL string, as a
 * Thrift struct with field IDs 1, 2 and 3. Each property setter raises a matching flag in __isset,
 * and Write emits only flagged fields, so values assigned by code or by Read go onto the wire
 * while untouched ones are left out. Read fills the properties through those same setters, so
 * decoding and then re-encoding sends the same set of fields that arrived.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class NewCarProclaim : Thrift.Protocol.TBase
	{
		private int _carID;
		private int _newPrice;
		private string _iconUrl;
		/// <summary>
		/// Per-field presence flags. A field counts as present only once its setter runs, even when
		/// the value assigned is 0 or equals the current one.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				carID;
			public bool
				newPrice;
			public bool
				iconUrl;
		}
		
		public NewCarProclaim() {
		}
		
		public int carID
		{
			get
			{
				return _carID;
			}
			set
			{
				// The flag is raised on every assignment, so carID = 0 still makes Write emit
				// field 1 holding 0.
				this.__isset.carID = true;
				this._carID = value;
			}
		}
		
		public int newPrice
		{
			get
			{
				return _newPrice;
			}
			set
			{
				this.__isset.newPrice = true;
				this._newPrice = value;
			}
		}
		
		public string iconUrl
		{
			get
			{
				return _iconUrl;
			}
			set
			{
				this.__isset.iconUrl = true;
				this._iconUrl = value;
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
						// A field 1 whose wire type is not I32 is skipped whole, leaving carID and
						// its flag as they were; fields 2 and 3 use the same type guard.
						if (field.Type == Thrift.Protocol.TType.I32) {
							carID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							newPrice = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.String) {
							iconUrl = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown field IDs are skipped rather than rejected, so a sender with extra
					// fields can still be read.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("NewCarProclaim");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One TField instance is reused, with Name, Type and ID overwritten before each
			// WriteFieldBegin.
			field = new Thrift.Protocol.TField();
			if (__isset.carID) {
				field.Name = "carID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(carID);
				oprot.WriteFieldEnd();
			}
			if (__isset.newPrice) {
				field.Name = "newPrice";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(newPrice);
				oprot.WriteFieldEnd();
			}
			// A null iconUrl is left out even when its flag is set, so assigning null writes
			// nothing for field 3.
			if (iconUrl != null && __isset.iconUrl) {
				field.Name = "iconUrl";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(iconUrl);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
