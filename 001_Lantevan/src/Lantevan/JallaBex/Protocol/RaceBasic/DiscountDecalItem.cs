/*
 * Carries three optional values as Thrift fields 1 to 3: a short id, a double percent and an int
 * time value. Each setter raises its __isset flag. Read fills fields through the setters when the
 * wire type matches, and Write emits every flagged field in ID order, followed by Stop. Because
 * all three are value types, a flagged zero is written like any other number.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class DiscountDecalItem : Thrift.Protocol.TBase
	{
		private short _decalID;
		private double _percent;
		private int _timeLeft;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				decalID;
			public bool
				percent;
			public bool
				timeLeft;
		}
		
		public DiscountDecalItem() {
		}
		
		/// <summary>
		/// The id is a short on both ends: Read accepts it only as I16 and Write sends I16. An I32
		/// arriving as field 1 is skipped, not narrowed.
		/// </summary>
		public short DecalID
		{
			get
			{
				return _decalID;
			}
			set
			{
				this.__isset.decalID = true;
				this._decalID = value;
			}
		}
		
		public double Percent
		{
			get
			{
				return _percent;
			}
			set
			{
				this.__isset.percent = true;
				this._percent = value;
			}
		}
		
		public int TimeLeft
		{
			get
			{
				return _timeLeft;
			}
			set
			{
				this.__isset.timeLeft = true;
				this._timeLeft = value;
			}
		}

		/// <summary>
		/// Reads until Stop. Mismatched types and unknown IDs are skipped and keep the current
		/// values. Flags are only raised, never cleared, so an instance reused for a second read
		/// keeps fields the second stream lacks.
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
						if (field.Type == Thrift.Protocol.TType.I16) {
							DecalID = iprot.ReadI16();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Double) {
							Percent = iprot.ReadDouble();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							TimeLeft = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DiscountDecalItem");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// The IDs and types written here, I16, Double and I32 for IDs 1 to 3, must mirror the
			// checks in Read, or the other side skips the values.
			if (__isset.decalID) {
				field.Name = "decalID";
				field.Type = Thrift.Protocol.TType.I16;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI16(DecalID);
				oprot.WriteFieldEnd();
			}
			if (__isset.percent) {
				field.Name = "percent";
				field.Type = Thrift.Protocol.TType.Double;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteDouble(Percent);
				oprot.WriteFieldEnd();
			}
			if (__isset.timeLeft) {
				field.Name = "timeLeft";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(TimeLeft);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
