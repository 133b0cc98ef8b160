/*
 * Holds a map from byte keys to UpgradeCoinPair values and transfers it as Thrift field 1. Read
 * builds a fresh Dictionary and fills it by reading each key byte followed by a nested
 * UpgradeCoinPair. Write emits a map header carrying the entry count, then each key followed by
 * that pair's own Write output.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.GameData
{
	[Serializable]
	public class UpgradeMaster : Thrift.Protocol.TBase
	{
		private Dictionary<byte, UpgradeCoinPair> _m_levelCoins;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				m_levelCoins;
		}
		
		public UpgradeMaster() {
		}
		
		public Dictionary<byte, UpgradeCoinPair> m_levelCoins
		{
			get
			{
				return _m_levelCoins;
			}
			set
			{
				this.__isset.m_levelCoins = true;
				this._m_levelCoins = value;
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
						if (field.Type == Thrift.Protocol.TType.Map) {
							// Each read replaces any earlier dictionary with a new one. If the
							// stream repeats a key, the later pair overwrites the earlier one, so
							// Count can end up smaller than map.Count.
							m_levelCoins = new Dictionary<byte, UpgradeCoinPair>();
							Thrift.Protocol.TMap map = iprot.ReadMapBegin();
							for (int i = 0; i < map.Count; ++i)
							{
								byte key;
								UpgradeCoinPair val;
								key = iprot.ReadByte();
								val = new UpgradeCoinPair();
								val.Read(iprot);
								m_levelCoins[key] = val;
							}
							iprot.ReadMapEnd();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpgradeMaster");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Both checks matter: assigning null through the setter still raises the flag, and the
			// null test stops Write from dereferencing the map.
			if (m_levelCoins != null && __isset.m_levelCoins) {
				field.Name = "m_levelCoins";
				field.Type = Thrift.Protocol.TType.Map;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.Byte, Thrift.Protocol.TType.Struct, m_levelCoins.Count));
					// Entries are written in the dictionary's enumeration order. The header count
					// comes from Count, which equals the number of entries this loop writes.
					foreach (byte key in m_levelCoins.Keys)
					{
						oprot.WriteByte(key);
						m_levelCoins[key].Write(oprot);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
