/*
 * Holds a map from integer keys to PrivateInformBean records and moves it over a Thrift protocol
 * as map field 1. Read builds a fresh Dictionary and hands each value to PrivateInformBean.Read,
 * while Write writes each key and then calls that bean's own Write, so each record is nested as a
 * struct inside the map. The setter flags informDic as present, and Write leaves the field out
 * when the dictionary is null or unflagged.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class PrivateInform : Thrift.Protocol.TBase
	{
		private Dictionary<int, PrivateInformBean> _informDic;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				informDic;
		}
		
		public PrivateInform() {
		}
		
		public Dictionary<int, PrivateInformBean> informDic
		{
			get
			{
				return _informDic;
			}
			set
			{
				this.__isset.informDic = true;
				this._informDic = value;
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
							{
								// A new dictionary replaces any previous one, so entries from an
								// earlier Read are not merged in.
								informDic = new Dictionary<int, PrivateInformBean>();
								Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
								for (int _i0 = 0; _i0 < _map0.Count; ++_i0)
								{
									int _key0;
									PrivateInformBean _val0;
									_key0 = iprot.ReadI32();
									_val0 = new PrivateInformBean();
									_val0.Read(iprot);
									// Indexer assignment means a repeated key keeps the last value
									// read instead of throwing; a map header of 3 entries with
									// keys 5, 5 and 7 yields 2 entries.
									informDic[_key0] = _val0;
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PrivateInform");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (informDic != null && __isset.informDic) {
				field.Name = "informDic";
				field.Type = Thrift.Protocol.TType.Map;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					// The header records key type I32, value type Struct and the current entry
					// count, which must match the number of key and value pairs written below.
					oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, informDic.Count));
					foreach (int _iter1 in informDic.Keys)
					{
						oprot.WriteI32(_iter1);
						informDic[_iter1].Write(oprot);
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
