/*
 * Carries gold, dollar and left-time values as optional Thrift fields 1 to 3, the first two as I32
 * and the last as I64. Each setter raises its __isset flag and Read assigns through the setters as
 * fields arrive. Write sends flagged fields in ID order, so a response can carry any subset of the
 * three.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponseBuyCar : Thrift.Protocol.TBase
	{
		private int _gold;
		private int _dollar;
		/// <summary>
		/// Held as a long, so values beyond the int range, such as 3000000000, fit.
		/// </summary>
		private long _leftTime;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				gold;
			public bool
				dollar;
			public bool
				leftTime;
		}
		
		public ResponseBuyCar() {
		}
		
		public int Gold
		{
			get
			{
				return _gold;
			}
			set
			{
				this.__isset.gold = true;
				this._gold = value;
			}
		}
		
		public int Dollar
		{
			get
			{
				return _dollar;
			}
			set
			{
				this.__isset.dollar = true;
				this._dollar = value;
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
							Gold = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Dollar = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						// Field 3 must be I64. A field 3 sent as I32, for example, is skipped, and
						// LeftTime stays unset.
						if (field.Type == Thrift.Protocol.TType.I64) {
							LeftTime = iprot.ReadI64();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseBuyCar");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// A Gold of 0 is still sent when set. An unset Gold is left off, so the reader keeps
			// its flag false.
			if (__isset.gold) {
				field.Name = "gold";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Gold);
				oprot.WriteFieldEnd();
			}
			if (__isset.dollar) {
				field.Name = "dollar";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Dollar);
				oprot.WriteFieldEnd();
			}
			if (__isset.leftTime) {
				field.Name = "leftTime";
				field.Type = Thrift.Protocol.TType.I64;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(LeftTime);
				oprot.WriteFieldEnd();
			}
			// Stop ends the list whatever subset was written. With no flags set, the struct is
			// just this marker.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
