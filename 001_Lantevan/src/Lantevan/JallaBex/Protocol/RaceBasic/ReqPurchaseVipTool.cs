/*
 * Wraps one nested struct, VipToolInfo, as field 1 of a Thrift struct. Read builds a new
 * VipToolInfo and passes it the same protocol, so the nested struct consumes its own fields and
 * Stop before this loop resumes. Write likewise delegates to VipToolInfo.Write between the field
 * begin and end markers.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ReqPurchaseVipTool : Thrift.Protocol.TBase
	{
		private Lantevan.Jallabex.Protocol.GameData.VipToolInfo _vipToolInfo;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				vipToolInfo;
		}
		
		public ReqPurchaseVipTool() {
		}
		
		public Lantevan.Jallabex.Protocol.GameData.VipToolInfo VipToolInfo
		{
			get
			{
				return _vipToolInfo;
			}
			set
			{
				this.__isset.vipToolInfo = true;
				this._vipToolInfo = value;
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
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// A fresh instance replaces any earlier object rather than merging
							// into it. The setter raises the flag before the nested Read runs, so
							// the flag stays true even if that Read throws.
							VipToolInfo = new Lantevan.Jallabex.Protocol.GameData.VipToolInfo();
							VipToolInfo.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqPurchaseVipTool");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Both checks are needed: a flagged but null VipToolInfo is left out instead of
			// dereferenced, and an unflagged one is never written.
			if (VipToolInfo != null && __isset.vipToolInfo) {
				field.Name = "vipToolInfo";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				VipToolInfo.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
