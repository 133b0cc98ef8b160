/*
 * Wraps one optional ResponseGuildInfo so the reply carries full guild data as nested struct field
 * 1. Read creates a new ResponseGuildInfo and lets it read its own fields from the same protocol.
 * Write emits the field only when it was assigned and is non-null, and delegates the field body to
 * the nested Write.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponseJoinGuild : Thrift.Protocol.TBase
	{
		private ResponseGuildInfo _guildInfo;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				guildInfo;
		}
		
		public ResponseJoinGuild() {
		}
		
		public ResponseGuildInfo GuildInfo
		{
			get
			{
				return _guildInfo;
			}
			set
			{
				this.__isset.guildInfo = true;
				this._guildInfo = value;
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
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// The nested object is created and assigned before its Read runs. If
							// that Read throws, GuildInfo is left holding a partly filled instance
							// with its flag already set.
							GuildInfo = new ResponseGuildInfo();
							GuildInfo.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseJoinGuild");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (GuildInfo != null && __isset.guildInfo) {
				field.Name = "guildInfo";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				GuildInfo.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
