/*
 * Wraps an optional list of AssemblyDeliverInfo records as field 1. Read rebuilds the list element
 * by element through each record's Read, and Write sends it as a Struct list when it is flagged
 * and non-null.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class AssemblyDeliverInfos : Thrift.Protocol.TBase
	{
		private System.Collections.Generic.List<AssemblyDeliverInfo> _infos;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				infos;
		}
		
		public AssemblyDeliverInfos() {
		}
		
		public System.Collections.Generic.List<AssemblyDeliverInfo> Infos
		{
			get
			{
				return _infos;
			}
			set
			{
				this.__isset.infos = true;
				this._infos = value;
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
								// The list is replaced, not appended to, so reading twice or
								// receiving field 1 twice keeps only the latest list.
								Infos = new System.Collections.Generic.List<AssemblyDeliverInfo>();
								Thrift.Protocol.TList list = iprot.ReadListBegin();
								// The loop bound is the count from the list header; each element
								// consumes its own stop-terminated struct from the stream.
								for (int i = 0; i < list.Count; ++i)
								{
									AssemblyDeliverInfo elem;
									elem = new AssemblyDeliverInfo();
									elem.Read(iprot);
									Infos.Add(elem);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AssemblyDeliverInfos");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field = new Thrift.Protocol.TField();
			// Example: setting Infos to an empty list writes field 1 with a count of 0, while
			// leaving Infos unset writes only the stop marker.
			if (Infos != null && __isset.infos) {
				field.Name = "infos";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Infos.Count));
					foreach (AssemblyDeliverInfo elem in Infos)
					{
						elem.Write(oprot);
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
