/*
 * Serializes a guild creation request holding a name (field 1, string) and an icon ID (field 2,
 * i32), both optional. Setters raise flags in __isset, Write sends only flagged fields in ID
 * order, and Read fills the properties through those setters while skipping anything it does not
 * recognise.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestCreateGuild : Thrift.Protocol.TBase
	{
		private string _name;
		private int _iconID;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				name;
			public bool
				iconID;
		}
		
		public RequestCreateGuild() {
		}
		
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				this.__isset.name = true;
				this._name = value;
			}
		}
		
		public int IconID
		{
			get
			{
				return _iconID;
			}
			set
			{
				this.__isset.iconID = true;
				this._iconID = value;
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
				// A field is taken only when both its ID and wire type match; otherwise it is
				// skipped and Name or IconID keeps its previous value.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.String) {
							Name = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							IconID = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestCreateGuild");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Name set to null stays flagged but is not written, so the peer sees field 1 as
			// absent.
			if (Name != null && __isset.name) {
				field.Name = "name";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Name);
				oprot.WriteFieldEnd();
			}
			// IconID carries no null check; any value, 0 included, is written once assigned.
			if (__isset.iconID) {
				field.Name = "iconID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(IconID);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
