/*
 * Holds a string and a 64-bit value and serializes them as a Thrift struct with field IDs 1 and 2.
 * The setters flag presence in __isset, Read assigns through them as fields arrive, and Write
 * emits only flagged fields. FileName must also be non-null to be written. Fields absent from the
 * stream keep whatever the instance held before Read.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponseUploadAvatar : Thrift.Protocol.TBase
	{
		private string _fileName;
		private long _expired;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				fileName;
			public bool
				expired;
		}
		
		public ResponseUploadAvatar() {
		}
		
		public string FileName
		{
			get
			{
				return _fileName;
			}
			set
			{
				this.__isset.fileName = true;
				this._fileName = value;
			}
		}
		
		public long Expired
		{
			get
			{
				return _expired;
			}
			set
			{
				this.__isset.expired = true;
				this._expired = value;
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
							FileName = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						// Expired must arrive tagged I64; an I32-tagged value is skipped, not
						// widened.
						if (field.Type == Thrift.Protocol.TType.I64) {
							Expired = iprot.ReadI64();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseUploadAvatar");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// A FileName set to null still flags the field, but the null check keeps it out of the
			// output, so the receiver sees field 1 as absent.
			if (FileName != null && __isset.fileName) {
				field.Name = "fileName";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(FileName);
				oprot.WriteFieldEnd();
			}
			if (__isset.expired) {
				field.Name = "expired";
				field.Type = Thrift.Protocol.TType.I64;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(Expired);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
