/*
 * Requests a start by sending a racing UUID string and a set of ToolType values. The set travels
 * as a Thrift set of 32-bit integers. Read rebuilds it element by element with enum casts, and
 * Write emits a header with the element type and count, then each value. As in the other structs
 * here, setters flag fields, and Write emits only fields that are flagged and non-null.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceElimination
{
	[Serializable]
	public class ReqStartElimination : Thrift.Protocol.TBase
	{
		private string _racingUUID;
		private Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.ToolType> _tools;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				racingUUID;
			public bool
				tools;
		}
		
		public ReqStartElimination() {
		}
		
		public string RacingUUID
		{
			get
			{
				return _racingUUID;
			}
			set
			{
				this.__isset.racingUUID = true;
				this._racingUUID = value;
			}
		}
		
		public Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.ToolType> Tools
		{
			get
			{
				return _tools;
			}
			set
			{
				this.__isset.tools = true;
				this._tools = value;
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
							RacingUUID = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Set) {
							{
								// A new set is assigned through the setter before reading. The
								// flag is therefore set even for a zero-length set, and any
								// earlier contents are replaced rather than merged.
								Tools = new Thrift.Collections.THashSet<Lantevan.JallaBex.Protocol.Common.ToolType>();
								Thrift.Protocol.TSet _list0 = iprot.ReadSetBegin();
								for (int _i0 = 0; _i0 < _list0.Count; ++_i0)
								{
									Lantevan.JallaBex.Protocol.Common.ToolType _elem0;
									// Each element is read as an I32 and cast to ToolType without
									// checking that it is a defined member.
									_elem0 = (Lantevan.JallaBex.Protocol.Common.ToolType)iprot.ReadI32();
									Tools.Add(_elem0);
								}
								iprot.ReadSetEnd();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqStartElimination");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (RacingUUID != null && __isset.racingUUID) {
				field.Name = "racingUUID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(RacingUUID);
				oprot.WriteFieldEnd();
			}
			if (Tools != null && __isset.tools) {
				field.Name = "tools";
				field.Type = Thrift.Protocol.TType.Set;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				{
					// The header count comes from Tools.Count and must match the number of values
					// written next. For example, a set of two tools writes header (I32, 2)
					// followed by two integers.
					oprot.WriteSetBegin(new Thrift.Protocol.TSet(Thrift.Protocol.TType.I32, Tools.Count));
					foreach (Lantevan.JallaBex.Protocol.Common.ToolType _iter0 in Tools)
					{
						oprot.WriteI32((int)_iter0);
					}
					oprot.WriteSetEnd();
				}
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
