/*
 * Wraps one optional string, raceId, as field 1. Its setter flags presence, Read assigns it only
 * when the wire type is String, and Write sends it only when it is flagged and non-null.
 */
using System;

namespace Lantevan.Jallabex.Protocol.Race
{
	[Serializable]
	public class RequestReplay : Thrift.Protocol.TBase
	{
		private string _raceId;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				raceId;
		}
		
		public RequestReplay() {
		}
		
		public string RaceId
		{
			get
			{
				return _raceId;
			}
			set
			{
				// Any assignment, including null, marks the field present.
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
							// A repeated field 1 overwrites the earlier value, since each read
							// goes through the setter again.
							RaceId = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestReplay");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Without a set, non-null raceId the output is an empty struct; Read accepts that and
			// leaves RaceId null.
			if (RaceId != null && __isset.raceId) {
				field.Name = "raceId";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(RaceId);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
