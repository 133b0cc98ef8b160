/*
 * Holds one optional 32-bit count and carries it as field 1 of a Thrift struct. The setter flags
 * it in __isset, and Read assigns it only from an I32-tagged field 1 and skips everything else.
 * Write sends it only when flagged.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RspPraiseCar : Thrift.Protocol.TBase
	{
		private int _timeLeftOfPraise;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				timeLeftOfPraise;
		}
		
		public RspPraiseCar() {
		}
		
		public int timeLeftOfPraise
		{
			get
			{
				return _timeLeftOfPraise;
			}
			set
			{
				// Any assigned value, including 0 or a negative number, marks the field for
				// writing; a never-assigned instance writes an empty struct.
				this.__isset.timeLeftOfPraise = true;
				this._timeLeftOfPraise = value;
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
							timeLeftOfPraise = iprot.ReadI32();
						} else { 
							// A field 1 with another type is skipped and leaves the count and its
							// flag as they were.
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspPraiseCar");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.timeLeftOfPraise) {
				field.Name = "timeLeftOfPraise";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(timeLeftOfPraise);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
