/*
 * Holds one optional 32-bit integer, Id, as a Thrift struct named ReqDelPrivateInform. Assigning
 * Id through its property raises the matching Isset flag. Write sends field 1 only when that flag
 * is raised. Read fills Id back from field 1 only when it arrives typed I32.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ReqDelPrivateInform : Thrift.Protocol.TBase
	{
		private int _id;
		/// <summary>
		/// Records which properties were assigned. Read never clears these flags, so an instance
		/// reused for a second Read keeps earlier values for any field missing from the new input.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				id;
		}
		
		public ReqDelPrivateInform() {
		}
		
		public int Id
		{
			get
			{
				return _id;
			}
			set
			{
				this.__isset.id = true;
				this._id = value;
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
							Id = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqDelPrivateInform");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.id) {
				field.Name = "id";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Id);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
