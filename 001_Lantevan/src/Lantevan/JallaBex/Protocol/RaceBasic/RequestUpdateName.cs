/*
 * Carries one optional name string over Thrift as field 1. The Name setter raises __isset.name and
 * Read assigns through it. Write sends the string only when the flag is up and the value is
 * non-null.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestUpdateName : Thrift.Protocol.TBase
	{
		private string _name;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				name;
		}
		
		public RequestUpdateName() {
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
							// Each field 1 replaces any earlier name, so the last one in the
							// stream wins.
							Name = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestUpdateName");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Assigning null raises the flag, but the null check drops the field, so a reader then
			// sees no name at all.
			if (Name != null && __isset.name) {
				field.Name = "name";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Name);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
