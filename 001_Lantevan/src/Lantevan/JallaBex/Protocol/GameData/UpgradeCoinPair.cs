/*
 * Carries a pair of 32-bit integers, m_gold and m_coin, as Thrift field IDs 1 and 2. The setters
 * mark __isset, Write emits only flagged fields, and Read assigns values through the setters.
 * UpgradeMaster reads and writes these objects as its map values.
 */
using System;

namespace Lantevan.Jallabex.Protocol.GameData
{
	[Serializable]
	public class UpgradeCoinPair : Thrift.Protocol.TBase
	{
		private int _m_gold;
		private int _m_coin;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				m_gold;
			public bool
				m_coin;
		}
		
		public UpgradeCoinPair() {
		}
		
		public int m_gold
		{
			get
			{
				return _m_gold;
			}
			set
			{
				this.__isset.m_gold = true;
				this._m_gold = value;
			}
		}
		
		public int m_coin
		{
			get
			{
				return _m_coin;
			}
			set
			{
				this.__isset.m_coin = true;
				this._m_coin = value;
			}
		}

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				// Read loops until the stop marker and never clears values or flags first. Calling
				// it on a reused instance therefore keeps any field that is absent from the stream
				// at its earlier value.
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							m_gold = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							m_coin = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpgradeCoinPair");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Example: after setting only m_coin = 50, Write emits field 2 with 50 and then the
			// stop marker. Reading that back gives m_coin 50, and m_gold 0 with its flag false.
			if (__isset.m_gold) {
				field.Name = "m_gold";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(m_gold);
				oprot.WriteFieldEnd();
			}
			if (__isset.m_coin) {
				field.Name = "m_coin";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(m_coin);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
