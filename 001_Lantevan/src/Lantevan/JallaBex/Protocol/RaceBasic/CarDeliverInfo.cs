/*
 * Holds three optional numbers, an int id, a long time value and an int level, and moves them
 * through a Thrift protocol. Each setter also raises a matching flag in __isset. Write sends only
 * the fields whose flag is up, so a field that was never assigned is left off the wire rather than
 * sent as zero. Read fills fields through those same setters, so after a read the flags also mark
 * each field that arrived with its expected type.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class CarDeliverInfo : Thrift.Protocol.TBase
	{
		private int _carId;
		private long _leftTime;
		private int _carLevel;
		/// <summary>
		/// Public struct of flags. Clearing one by hand drops that field from the next Write but
		/// keeps its stored value.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				carId;
			public bool
				leftTime;
			public bool
				carLevel;
		}
		
		public CarDeliverInfo() {
		}
		
		public int CarId
		{
			get
			{
				return _carId;
			}
			set
			{
				this.__isset.carId = true;
				this._carId = value;
			}
		}
		
		public long LeftTime
		{
			get
			{
				return _leftTime;
			}
			set
			{
				this.__isset.leftTime = true;
				this._leftTime = value;
			}
		}
		
		public int CarLevel
		{
			get
			{
				return _carLevel;
			}
			set
			{
				this.__isset.carLevel = true;
				this._carLevel = value;
			}
		}

		/// <summary>
		/// Loops until the Stop field. An ID is accepted only with its declared wire type. A wrong
		/// type or an unknown ID is skipped, which leaves the current value and flag untouched.
		/// Flags are never cleared here, so a reused instance keeps earlier values for fields
		/// missing from the stream, and a repeated ID simply overwrites.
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
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							CarId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I64) {
							LeftTime = iprot.ReadI64();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							CarLevel = iprot.ReadI32();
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
		
		/// <summary>
		/// Field IDs 1 to 3 must match those used in Read. A flagged value of 0 is still written,
		/// because only the flag is checked.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CarDeliverInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.carId) {
				field.Name = "carId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(CarId);
				oprot.WriteFieldEnd();
			}
			if (__isset.leftTime) {
				field.Name = "leftTime";
				field.Type = Thrift.Protocol.TType.I64;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(LeftTime);
				oprot.WriteFieldEnd();
			}
			if (__isset.carLevel) {
				field.Name = "carLevel";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(CarLevel);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
