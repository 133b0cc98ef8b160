/*
 * Carries a file name string and an integer best-racing value as optional Thrift fields 1 and 2.
 * The setters raise __isset flags and Read fills fields through them in arrival order. Write sends
 * flagged fields in ID order and drops FileName when it is null.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestUploadAvatar : Thrift.Protocol.TBase
	{
		private string _fileName;
		private int _bestRacing;
		/// <summary>
		/// Flags start false and only the setters raise them. Read does not lower them.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				fileName;
			public bool
				bestRacing;
		}
		
		public RequestUploadAvatar() {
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
		
		public int BestRacing
		{
			get
			{
				return _bestRacing;
			}
			set
			{
				this.__isset.bestRacing = true;
				this._bestRacing = value;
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
						// A field 1 sent as any type other than String is skipped, and FileName
						// stays unset.
						if (field.Type == Thrift.Protocol.TType.String) {
							FileName = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							BestRacing = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestUploadAvatar");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// A null FileName is omitted even when its flag is up, so BestRacing may be written
			// alone as field 2.
			if (FileName != null && __isset.fileName) {
				field.Name = "fileName";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(FileName);
				oprot.WriteFieldEnd();
			}
			// BestRacing needs only its flag, so a value of 0 is sent once assigned.
			if (__isset.bestRacing) {
				field.Name = "bestRacing";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(BestRacing);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
