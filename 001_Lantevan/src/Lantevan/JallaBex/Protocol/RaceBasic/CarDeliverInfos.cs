/*
 * Wraps one optional map from int keys to CarDeliverInfo records and moves it through a Thrift
 * protocol, handing each value to CarDeliverInfo's own Read and Write. The setter marks the map as
 * set, and Write sends it only when it is both set and non-null.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class CarDeliverInfos : Thrift.Protocol.TBase
	{
		private Dictionary<int, CarDeliverInfo> _carInfo;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				carInfo;
		}
		
		public CarDeliverInfos() {
		}
		
		public Dictionary<int, CarDeliverInfo> CarInfo
		{
			get
			{
				return _carInfo;
			}
			set
			{
				this.__isset.carInfo = true;
				this._carInfo = value;
			}
		}

		/// <summary>
		/// A field 1 of any type other than Map is skipped. A new dictionary replaces the old one
		/// before entries are read, so nothing from an earlier map survives. A key repeated in the
		/// stream keeps its last value, because the indexer overwrites it.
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
						if (field.Type == Thrift.Protocol.TType.Map) {
							{
								CarInfo = new Dictionary<int, CarDeliverInfo>();
								Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
								for (int _i0 = 0; _i0 < _map0.Count; ++_i0)
								{
									int _key0;
									CarDeliverInfo _val0;
									_key0 = iprot.ReadI32();
									_val0 = new CarDeliverInfo();
									_val0.Read(iprot);
									CarInfo[_key0] = _val0;
								}
								iprot.ReadMapEnd();
							}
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CarDeliverInfos");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (CarInfo != null && __isset.carInfo) {
				field.Name = "carInfo";
				field.Type = Thrift.Protocol.TType.Map;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					// The header carries I32 keys, struct values and the entry count. Each value
					// is written by its own Write, so every value in the map has to be non-null.
					// Entries go out in the dictionary's enumeration order.
					oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, CarInfo.Count));
					foreach (int _iter1 in CarInfo.Keys)
					{
						oprot.WriteI32(_iter1);
						CarInfo[_iter1].Write(oprot);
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
