/*
 * Packs an action code, a string key and a byte sequence into a Thrift struct with ids 1 to 3.
 * Property setters flag each field as present, and Read rebuilds the properties from the stream
 * through those setters. Write sends a field only when it is flagged; the key and the bytes must
 * also be non-null.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class ReqCustomProperty : Thrift.Protocol.TBase
	{
		private CustomAction _action;
		private string _key;
		private System.Collections.Generic.List<byte> _value;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				action;
			public bool
				key;
			public bool
				value;
		}
		
		public ReqCustomProperty() {
		}
		
		public CustomAction action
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
		
		public string key
		{
			get
			{
				return _key;
			}
			set
			{
				this.__isset.key = true;
				this._key = value;
			}
		}
		
		public System.Collections.Generic.List<byte> value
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
							// The cast has no range check, so unknown action numbers pass through
							// as they are.
							action = (CustomAction)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							key = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						// The bytes travel as a Thrift list of Byte elements, not as a single
						// binary field. A field 3 with any other wire type is skipped.
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								// A fresh list is made each time field 3 arrives, so a repeated
								// field 3 replaces the earlier bytes instead of adding to them.
								value = new System.Collections.Generic.List<byte>();
								Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
								for (int _i0 = 0; _i0 < _list0.Count; ++_i0)
								{
									byte _elem0;
									_elem0 = iprot.ReadByte();
									value.Add(_elem0);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqCustomProperty");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.action) {
				field.Name = "action";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)action);
				oprot.WriteFieldEnd();
			}
			if (key != null && __isset.key) {
				field.Name = "key";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(key);
				oprot.WriteFieldEnd();
			}
			// A flagged but null list is left out entirely. An empty list is still written, as a
			// list header with count 0.
			if (value != null && __isset.value) {
				field.Name = "value";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				{
					// The header carries the element type and count before the elements. For value
					// = [1, 2, 3] it announces three Byte elements, and three WriteByte calls
					// follow.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Byte, value.Count));
					foreach (byte _iter0 in value)
					{
						oprot.WriteByte(_iter0);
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
