/*
 * Carries an optional list of IAPItem structs under field ID 1 and moves it to and from a Thrift
 * protocol stream. Read creates a new IAPItem for each list entry and lets that item read itself
 * from the same protocol, so element decoding relies on IAPItem.Read consuming exactly one struct.
 * Write mirrors this: it declares Struct elements and the list count, then hands each element to
 * IAPItem.Write.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class RspRefreshIAPItems : Thrift.Protocol.TBase
	{
		private List<IAPItem> _iapItems;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				iapItems;
		}
		
		public RspRefreshIAPItems() {
		}
		
		public List<IAPItem> iapItems
		{
			get
			{
				return _iapItems;
			}
			set
			{
				this.__isset.iapItems = true;
				this._iapItems = value;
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
						if (field.Type == Thrift.Protocol.TType.List) {
							// Replaces any earlier list. An empty list on the wire yields an
							// empty, non-null list with its flag set.
							iapItems = new List<IAPItem>();
							Thrift.Protocol.TList list = iprot.ReadListBegin();
							for (int i = 0; i < list.Count; ++i)
							{
								IAPItem elem;
								elem = new IAPItem();
								elem.Read(iprot);
								iapItems.Add(elem);
							}
							iprot.ReadListEnd();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspRefreshIAPItems");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Skipped when null or never assigned. A list that is set but empty is still written,
			// with count 0.
			if (iapItems != null && __isset.iapItems) {
				field.Name = "iapItems";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, iapItems.Count));
					foreach (IAPItem elem in iapItems)
					{
						elem.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
