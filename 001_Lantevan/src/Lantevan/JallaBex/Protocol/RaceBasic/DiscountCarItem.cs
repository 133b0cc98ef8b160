/*
 * Holds an optional double discount and an optional int time value, and moves them through a
 * Thrift protocol as fields 1 and 2. Setters raise __isset flags, Read assigns through the
 * setters, and Write sends only flagged fields. The item can therefore travel with either field,
 * both or neither.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class DiscountCarItem : Thrift.Protocol.TBase
	{
		private double _discount;
		private int _timeLeft;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				discount;
			public bool
				timeLeft;
		}
		
		public DiscountCarItem() {
		}
		
		public double Discount
		{
			get
			{
				return _discount;
			}
			set
			{
				this.__isset.discount = true;
				this._discount = value;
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
		/// Field 1 must arrive as Double and field 2 as I32. An I32 in field 1, for example, is
		/// skipped rather than converted, and Discount keeps its previous value.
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
						if (field.Type == Thrift.Protocol.TType.Double) {
							Discount = iprot.ReadDouble();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DiscountCarItem");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// A flagged discount of 0.0 is still sent, because only the flag decides.
			if (__isset.discount) {
				field.Name = "discount";
				field.Type = Thrift.Protocol.TType.Double;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteDouble(Discount);
				oprot.WriteFieldEnd();
			}
			if (__isset.timeLeft) {
				field.Name = "timeLeft";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(TimeLeft);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
