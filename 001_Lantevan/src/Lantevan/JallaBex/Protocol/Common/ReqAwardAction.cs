/*
 * Serializes an action code and an integer value as Thrift fields 1 and 2, both carried as I32.
 * The setters mark presence, and Write emits only the marked fields.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class ReqAwardAction : Thrift.Protocol.TBase
	{
		private AwardAction _action;
		private int _value;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				action;
			public bool
				value;
		}
		
		public ReqAwardAction() {
		}
		
		public AwardAction action
		{
			get
			{
				return _action;
			}
			set
			{
				this.__isset.action = true;
				this._action = value;
			}
		}
		
		public int value
		{
			get
			{
				return _value;
			}
			set
			{
				this.__isset.value = true;
				this._value = value;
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
						if (field.Type == Thrift.Protocol.TType.I32) {
							// The int is cast straight to AwardAction. A C# enum cast does not
							// check the number, so a code with no named member is kept, and the
							// (int) cast in Write sends it back unchanged.
							action = (AwardAction)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							value = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqAwardAction");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Both fields depend only on their flags, so an action left at its default is not sent
			// unless it was assigned. For example, a message with only value = 5 set writes field
			// 2 alone.
			if (__isset.action) {
				field.Name = "action";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)action);
				oprot.WriteFieldEnd();
			}
			if (__isset.value) {
				field.Name = "value";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(value);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
