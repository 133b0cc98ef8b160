/*
 * Carries a single integer giftID through a Thrift protocol, with a presence flag that decides
 * whether Write emits it. Read sets the value only when field 1 arrives as I32 and skips
 * everything else. Write emits field 1 only when the flag is set and always ends with the stop
 * marker.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class GiftProclaim : Thrift.Protocol.TBase
	{
		private int _giftID;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				giftID;
		}
		
		public GiftProclaim() {
		}
		
		/// <summary>
		/// The property shares its name with the flag field. Assigning any value, 0 included,
		/// raises the flag, so Write sends it.
		/// </summary>
		public int giftID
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
							giftID = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GiftProclaim");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.giftID) {
				field.Name = "giftID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(giftID);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
