/*
 * Holds one optional I32, Price, as field 1 of a Thrift struct. The Price setter raises its Isset
 * flag. Write sends field 1 only when that flag is raised. Read fills Price from field 1 when it
 * is typed I32 and skips anything else until Stop.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestBuyPower : Thrift.Protocol.TBase
	{
		private int _price;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				price;
		}
		
		public RequestBuyPower() {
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestBuyPower");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Example: a new RequestBuyPower with nothing assigned writes only the stop marker.
			// With Price = 0 assigned, it writes field 1 holding 0. The receiver can tell these
			// two cases apart through __isset.price.
			if (__isset.price) {
				field.Name = "price";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Price);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
