/*
 * Wraps a single 32-bit user identifier as Thrift field ID 1. Its isset flag decides whether Write
 * emits the field, and Read raises it when the field is decoded.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceTraining
{
	[Serializable]
	public class RequestStartTraining : Thrift.Protocol.TBase
	{
		private int _userId;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				userId;
		}
		
		public RequestStartTraining() {
		}
		
		public int UserId
		{
			get
			{
				return _userId;
			}
			set
			{
				this.__isset.userId = true;
				this._userId = value;
			}
		}

		/// <summary>
		/// Only an I32 under ID 1 is taken. Any other field, or field 1 with another wire type, is
		/// skipped, leaving UserId and its flag untouched.
		/// </summary>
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
							UserId = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestStartTraining");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// The flag, not the value, gates output: a fresh object writes no field at all, while
			// UserId set explicitly to 0 writes a 0.
			if (__isset.userId) {
				field.Name = "userId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(UserId);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
