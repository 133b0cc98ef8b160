/*
 * Carries the same three fields as BindRequest: a uuid string, a BindType and a code string under
 * IDs 1 to 3. The setters raise __isset flags, and Read restores whatever fields arrive with the
 * expected wire type. Write emits each flagged field but skips null strings.
 */
using System;

namespace Lantevan.jallabex.protocol.Logon
{
	[Serializable]
	public class UnbindRequest : Thrift.Protocol.TBase
	{
		private string _uuid;
		private BindType _bindType;
		private string _code;
		/// <summary>
		/// Public presence flags. Within this class only the setters touch them, and they only ever
		/// set them true.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				uuid;
			public bool
				bindType;
			public bool
				code;
		}
		
		public UnbindRequest() {
		}
		
		public string uuid
		{
			get
			{
				return _uuid;
			}
			set
			{
				this.__isset.uuid = true;
				this._uuid = value;
			}
		}
		
		public BindType bindType
		{
			get
			{
				return _bindType;
			}
			set
			{
				this.__isset.bindType = true;
				this._bindType = value;
			}
		}
		
		public string code
		{
			get
			{
				return _code;
			}
			set
			{
				this.__isset.code = true;
				this._code = value;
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
							uuid = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// The integer is cast to BindType unchecked, so undefined numbers
							// survive a read and are written back unchanged.
							bindType = (BindType)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.String) {
							code = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UnbindRequest");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// The single TField is reused for every header, with Name, Type and ID reassigned
			// before each WriteFieldBegin.
			field = new Thrift.Protocol.TField();
			if (uuid != null && __isset.uuid) {
				field.Name = "uuid";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(uuid);
				oprot.WriteFieldEnd();
			}
			if (__isset.bindType) {
				field.Name = "bindType";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)bindType);
				oprot.WriteFieldEnd();
			}
			// Example: with uuid and code set but bindType never assigned, Write emits only fields
			// 1 and 3. A reader then sees bindType at its default with the flag false.
			if (code != null && __isset.code) {
				field.Name = "code";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(code);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
