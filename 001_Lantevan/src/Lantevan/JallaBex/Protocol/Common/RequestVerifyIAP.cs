/*
 * Holds a list of VerifyPara entries and a consume flag as Thrift fields 1 and 2. Each list
 * element reads and writes itself as a nested struct, so this class only frames the list with its
 * header and count. The setters track which fields are present for Write.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class RequestVerifyIAP : Thrift.Protocol.TBase
	{
		private System.Collections.Generic.List<VerifyPara> _paras;
		/// <summary>
		/// An unset consume defaults to false and is not sent. Only an assigned value, true or
		/// false, reaches the wire.
		/// </summary>
		private bool _consume;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				paras;
			public bool
				consume;
		}
		
		public RequestVerifyIAP() {
		}
		
		public System.Collections.Generic.List<VerifyPara> paras
		{
			get
			{
				return _paras;
			}
			set
			{
				this.__isset.paras = true;
				this._paras = value;
			}
		}
		
		public bool consume
		{
			get
			{
				return _consume;
			}
			set
			{
				this.__isset.consume = true;
				this._consume = value;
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
								// A new list replaces any earlier one. It is assigned before the
								// elements are read, so the flag is set even when the list arrives
								// empty.
								paras = new System.Collections.Generic.List<VerifyPara>();
								Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
								for (int _i0 = 0; _i0 < _list0.Count; ++_i0)
								{
									VerifyPara _elem0;
									_elem0 = new VerifyPara();
									// Each VerifyPara consumes its own struct begin, fields and
									// end from the same protocol, so the elements must be read in
									// order before ReadListEnd.
									_elem0.Read(iprot);
									paras.Add(_elem0);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							consume = iprot.ReadBool();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestVerifyIAP");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (paras != null && __isset.paras) {
				field.Name = "paras";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					// The header declares Struct elements and paras.Count. That count must match
					// the number of Write calls that follow, so two entries give a count of 2 and
					// two nested structs.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, paras.Count));
					foreach (VerifyPara _iter0 in paras)
					{
						_iter0.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (__isset.consume) {
				field.Name = "consume";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(consume);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
