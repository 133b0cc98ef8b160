/*
 * Holds one optional string as field 1 of a Thrift struct. Setting raceId flags it in __isset, and
 * Read assigns it only from a String-typed field 1. Write sends it only when it is flagged and
 * non-null.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class SimpleEliminatinInfo : Thrift.Protocol.TBase
	{
		private string _raceId;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				raceId;
		}
		
		public SimpleEliminatinInfo() {
		}
		
		public string raceId
		{
			get
			{
				return _raceId;
			}
			set
			{
				this.__isset.raceId = true;
				this._raceId = value;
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
						if (field.Type == Thrift.Protocol.TType.String) {
							// Values of another type under ID 1 are skipped, leaving raceId as it
							// was.
							raceId = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SimpleEliminatinInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Assigning null flags the field, yet the null check keeps it out, so the reader sees
			// no field 1.
			if (raceId != null && __isset.raceId) {
				field.Name = "raceId";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(raceId);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
