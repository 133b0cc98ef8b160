/*
 * Carries two 32-bit amounts and one 64-bit value as a Thrift struct with field IDs 1 to 3. Each
 * property setter marks its field in __isset. Read assigns through the setters when ID and type
 * match, and Write emits only marked fields, in ID order. None of the fields are reference types,
 * so the flag alone decides whether a field is written.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RspPurchaseVipTool : Thrift.Protocol.TBase
	{
		private int _silver;
		private int _bullseye;
		/// <summary>
		/// Field 3 is a 64-bit integer on the wire; Read accepts it only with I64 type, and Write
		/// always tags it I64.
		/// </summary>
		private long _leftSecond;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				silver;
			public bool
				bullseye;
			public bool
				leftSecond;
		}
		
		public RspPurchaseVipTool() {
		}
		
		public int silver
		{
			get
			{
				return _silver;
			}
			set
			{
				this.__isset.silver = true;
				this._silver = value;
			}
		}
		
		public int bullseye
		{
			get
			{
				return _bullseye;
			}
			set
			{
				this.__isset.bullseye = true;
				this._bullseye = value;
			}
		}
		
		public long leftSecond
		{
			get
			{
				return _leftSecond;
			}
			set
			{
				this.__isset.leftSecond = true;
				this._leftSecond = value;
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
							silver = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							bullseye = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						// An I32-tagged field 3 fails this check and is skipped, so leftSecond
						// stays unflagged even though the value would fit.
						if (field.Type == Thrift.Protocol.TType.I64) {
							leftSecond = iprot.ReadI64();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspPurchaseVipTool");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Unassigned fields are left out entirely. For example, after setting only bullseye =
			// 5, the struct contains field 2 and then Stop.
			if (__isset.silver) {
				field.Name = "silver";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(silver);
				oprot.WriteFieldEnd();
			}
			if (__isset.bullseye) {
				field.Name = "bullseye";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(bullseye);
				oprot.WriteFieldEnd();
			}
			if (__isset.leftSecond) {
				field.Name = "leftSecond";
				field.Type = Thrift.Protocol.TType.I64;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(leftSecond);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
