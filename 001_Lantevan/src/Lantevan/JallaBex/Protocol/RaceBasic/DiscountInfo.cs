/*
 * Groups two optional maps keyed by short: one maps to DiscountCarItem values and the other to
 * DiscountDecalItem values. Each map is read and written entry by entry, and every value goes to
 * its item type's own Read or Write. The setters raise __isset flags, which Write checks together
 * with a null test. The maps are independent fields 1 and 2, so either can be sent alone.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class DiscountInfo : Thrift.Protocol.TBase
	{
		private Dictionary<short, DiscountCarItem> _carResource;
		private Dictionary<short, DiscountDecalItem> _decalResource;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				carResource;
			public bool
				decalResource;
		}
		
		public DiscountInfo() {
		}
		
		public Dictionary<short, DiscountCarItem> CarResource
		{
			get
			{
				return _carResource;
			}
			set
			{
				this.__isset.carResource = true;
				this._carResource = value;
			}
		}
		
		public Dictionary<short, DiscountDecalItem> DecalResource
		{
			get
			{
				return _decalResource;
			}
			set
			{
				this.__isset.decalResource = true;
				this._decalResource = value;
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
								// A fresh dictionary replaces the old one before filling, so
								// entries from an earlier read do not mix in. A duplicate short
								// key keeps the later item.
								CarResource = new Dictionary<short, DiscountCarItem>();
								Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
								for (int _i0 = 0; _i0 < _map0.Count; ++_i0)
								{
									short _key0;
									DiscountCarItem _val0;
									// Keys must be I16 on the wire. The loop does not check the
									// key type in the map header and reads a short regardless.
									_key0 = iprot.ReadI16();
									_val0 = new DiscountCarItem();
									// The nested item reads its own fields up to its own Stop,
									// which leaves the stream at the next key.
									_val0.Read(iprot);
									CarResource[_key0] = _val0;
								}
								iprot.ReadMapEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Map) {
							{
								// Same steps as for field 1, filling a separate decal dictionary
								// under field 2.
								DecalResource = new Dictionary<short, DiscountDecalItem>();
								Thrift.Protocol.TMap _map1 = iprot.ReadMapBegin();
								for (int _i1 = 0; _i1 < _map1.Count; ++_i1)
								{
									short _key1;
									DiscountDecalItem _val1;
									_key1 = iprot.ReadI16();
									_val1 = new DiscountDecalItem();
									_val1.Read(iprot);
									DecalResource[_key1] = _val1;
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DiscountInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Sent only when the map is both flagged and non-null. An empty map is still sent,
			// with a count of 0.
			if (CarResource != null && __isset.carResource) {
				field.Name = "carResource";
				field.Type = Thrift.Protocol.TType.Map;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					// Header: I16 keys, struct values and the current count. Each key is followed
					// by the item's Write output, so no item in the map may be null.
					oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I16, Thrift.Protocol.TType.Struct, CarResource.Count));
					foreach (short _iter2 in CarResource.Keys)
					{
						oprot.WriteI16(_iter2);
						CarResource[_iter2].Write(oprot);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (DecalResource != null && __isset.decalResource) {
				field.Name = "decalResource";
				field.Type = Thrift.Protocol.TType.Map;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				{
					// Mirrors field 1 for the decal map. With two entries, for example, the header
					// carries count 2, and then each short key precedes its struct.
					oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I16, Thrift.Protocol.TType.Struct, DecalResource.Count));
					foreach (short _iter3 in DecalResource.Keys)
					{
						oprot.WriteI16(_iter3);
						DecalResource[_iter3].Write(oprot);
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
