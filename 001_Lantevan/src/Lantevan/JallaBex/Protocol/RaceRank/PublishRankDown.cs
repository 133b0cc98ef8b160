/*
 * Carries one optional string, tierUUID, to and from a Thrift protocol stream. Setting the
 * property marks it present in __isset. Write emits field 1 only when the value is both flagged
 * and non-null. Read fills the property from a String-typed field 1 and skips any other field, so
 * a value set and written comes back unchanged through Read on the other side.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceRank
{
	[Serializable]
	public class PublishRankDown : Thrift.Protocol.TBase
	{
		private string _tierUUID;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				tierUUID;
		}
		
		public PublishRankDown() {
		}
		
		public string tierUUID
		{
			get
			{
				return _tierUUID;
			}
			set
			{
				// The flag is raised even when the value is null, yet Write still drops a null
				// value, so assigning null does not send an empty string.
				this.__isset.tierUUID = true;
				this._tierUUID = value;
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
							tierUUID = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishRankDown");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (tierUUID != null && __isset.tierUUID) {
				field.Name = "tierUUID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(tierUUID);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
