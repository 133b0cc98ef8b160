/*
 * Carries three optional 32-bit integers (car ID at field 1, gold amount at field 2, dollar amount
 * at field 3) to and from a Thrift protocol. Each property setter raises a matching flag in
 * __isset, and Write emits only fields whose flag is true, so a value never assigned is left out
 * rather than sent as zero. Read loops over incoming fields until the Stop marker, choosing by
 * field ID and wire type, and assigns through the setters so the flags mirror what arrived. The
 * field IDs in Read and Write must stay matched for a round trip to keep its data.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponseBuyGiftPackage : Thrift.Protocol.TBase
	{
		private int _carID;
		private int _goldNum;
		private int _dollarNum;
		/// <summary>
		/// One flag per field, all false on construction; the setters raise them and Write checks
		/// them, so only assigned fields go on the wire. An explicitly assigned 0 still counts as
		/// set and is sent.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				carID;
			public bool
				goldNum;
			public bool
				dollarNum;
		}
		
		public ResponseBuyGiftPackage() {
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
		
		public int GoldNum
		{
			get
			{
				return _goldNum;
			}
			set
			{
				this.__isset.goldNum = true;
				this._goldNum = value;
			}
		}
		
		public int DollarNum
		{
			get
			{
				return _dollarNum;
			}
			set
			{
				this.__isset.dollarNum = true;
				this._dollarNum = value;
			}
		}

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				// A Stop-typed field marks the end of the struct; Write ends with WriteFieldStop
				// so this loop terminates.
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							CarID = iprot.ReadI32();
						} else { 
							// A known ID with an unexpected wire type is skipped, not read,
							// leaving the property and its flag unchanged.
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							GoldNum = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							DollarNum = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs are consumed with Skip, so extra fields in the stream are passed
					// over and the remaining fields still parse.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseBuyGiftPackage");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One TField instance is reused; each block overwrites Name, Type and ID before
			// WriteFieldBegin.
			field = new Thrift.Protocol.TField();
			if (__isset.carID) {
				field.Name = "carID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(CarID);
				oprot.WriteFieldEnd();
			}
			if (__isset.goldNum) {
				field.Name = "goldNum";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GoldNum);
				oprot.WriteFieldEnd();
			}
			if (__isset.dollarNum) {
				field.Name = "dollarNum";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(DollarNum);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
