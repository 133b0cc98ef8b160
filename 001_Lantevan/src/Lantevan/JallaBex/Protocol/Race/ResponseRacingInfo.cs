/*
 * Carries an optional list of RacingInfo structs as field 1. Read builds a fresh list using the
 * count from the list header and reads each element with its own Read, and Write emits the list
 * only when it is flagged and non-null.
 */
using System;

namespace Lantevan.Jallabex.Protocol.Race
{
	[Serializable]
	public class ResponseRacingInfo : Thrift.Protocol.TBase
	{
		private System.Collections.Generic.List<RacingInfo> _racingInfos;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				racingInfos;
		}
		
		public ResponseRacingInfo() {
		}
		
		public System.Collections.Generic.List<RacingInfo> RacingInfos
		{
			get
			{
				return _racingInfos;
			}
			set
			{
				this.__isset.racingInfos = true;
				this._racingInfos = value;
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
							{
								// A new list replaces any previous one, so a repeated field keeps
								// only the last list instead of merging them.
								RacingInfos = new System.Collections.Generic.List<RacingInfo>();
								Thrift.Protocol.TList _list = iprot.ReadListBegin();
								// The element count comes from the list header; a count of zero
								// gives an empty list that is still marked present.
								for (int _i = 0; _i < _list.Count; ++_i)
								{
									RacingInfo _elem = new RacingInfo();
									_elem.Read(iprot);
									RacingInfos.Add(_elem);
								}
								iprot.ReadListEnd();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseRacingInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (RacingInfos != null && __isset.racingInfos) {
				field.Name = "racingInfos";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					// The header declares Struct elements and the current Count, so the list must
					// not change while it is being written.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, RacingInfos.Count));
					foreach (RacingInfo _iter in RacingInfos)
					{
						// Every element must be non-null, because each one is written through its
						// own Write call.
						_iter.Write(oprot);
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
