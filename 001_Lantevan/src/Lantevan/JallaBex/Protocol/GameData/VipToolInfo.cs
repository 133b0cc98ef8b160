/*
 * Holds four 32-bit fields, IDs 1 to 4, and reads and writes them over a Thrift protocol; one of
 * them is cast to PurchaseType. Each PascalCase property setter raises the matching lowercase
 * __isset flag. Write emits a field only when its flag is up and uses the lowercase name as the
 * wire field name. Read assigns through the setters, so fields present in the stream come back
 * flagged.
 */
using System;

namespace Lantevan.Jallabex.Protocol.GameData
{
	[Serializable]
	public class VipToolInfo : Thrift.Protocol.TBase
	{
		private int _vipToolID;
		private int _vipTime;
		private Lantevan.JallaBex.Protocol.Common.PurchaseType _purchaseType;
		private int _purchaseNum;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				vipToolID;
			public bool
				vipTime;
			public bool
				purchaseType;
			public bool
				purchaseNum;
		}
		
		public VipToolInfo() {
		}
		
		/// <summary>
		/// Setting this property, even to 0, marks vipToolID present, so Write will emit it.
		/// </summary>
		public int VipToolID
		{
			get
			{
				return _vipToolID;
			}
			set
			{
				this.__isset.vipToolID = true;
				this._vipToolID = value;
			}
		}
		
		public int VipTime
		{
			get
			{
				return _vipTime;
			}
			set
			{
				this.__isset.vipTime = true;
				this._vipTime = value;
			}
		}
		
		public Lantevan.JallaBex.Protocol.Common.PurchaseType PurchaseType
		{
			get
			{
				return _purchaseType;
			}
			set
			{
				this.__isset.purchaseType = true;
				this._purchaseType = value;
			}
		}
		
		public int PurchaseNum
		{
			get
			{
				return _purchaseNum;
			}
			set
			{
				this.__isset.purchaseNum = true;
				this._purchaseNum = value;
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
				// Fields are dispatched by numeric ID, not by name, so their order in the stream
				// does not matter. Unknown IDs are skipped.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							VipToolID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							VipTime = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// Any 32-bit value is accepted and cast, including values that name no
							// PurchaseType member.
							PurchaseType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Field 4 must arrive with the I32 wire type. Otherwise it is skipped, and
					// PurchaseNum keeps its prior value and flag.
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							PurchaseNum = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("VipToolInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.vipToolID) {
				field.Name = "vipToolID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(VipToolID);
				oprot.WriteFieldEnd();
			}
			if (__isset.vipTime) {
				field.Name = "vipTime";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(VipTime);
				oprot.WriteFieldEnd();
			}
			if (__isset.purchaseType) {
				field.Name = "purchaseType";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)PurchaseType);
				oprot.WriteFieldEnd();
			}
			// Example: with only VipToolID 7 and PurchaseNum 3 set, Write emits field 1, then
			// field 4, then the stop marker. Fields 2 and 3 do not appear.
			if (__isset.purchaseNum) {
				field.Name = "purchaseNum";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(PurchaseNum);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
