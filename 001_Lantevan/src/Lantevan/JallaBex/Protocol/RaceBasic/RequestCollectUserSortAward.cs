/*
 * Carries one optional boolean, collect, to and from a Thrift protocol as field 1. The Collect
 * setter also raises __isset.collect, Write emits field 1 only when that flag is up, and Read sets
 * the property through the same setter, so presence survives a read-then-write round trip.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestCollectUserSortAward : Thrift.Protocol.TBase
	{
		private bool _collect;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				collect;
		}
		
		public RequestCollectUserSortAward() {
		}
		
		public bool Collect
		{
			get
			{
				return _collect;
			}
			set
			{
				// Setting false still counts as set, so Collect = false is written as field 1 with
				// value false rather than left out.
				this.__isset.collect = true;
				this._collect = value;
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
						if (field.Type == Thrift.Protocol.TType.Bool) {
							Collect = iprot.ReadBool();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestCollectUserSortAward");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.collect) {
				field.Name = "collect";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(Collect);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
