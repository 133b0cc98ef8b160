/*
 * Holds three 32-bit values and moves them to and from a Thrift protocol stream; two of the values
 * are enum-typed. Each property setter also raises the matching flag in __isset, and Write checks
 * those flags to decide which fields to emit, so only assigned fields go on the wire. Read fills
 * the properties through the same setters, so a round trip keeps track of which fields were
 * present.
 */
using System;

namespace Lantevan.Jallabex.Protocol.GameData
{
	[Serializable]
	public class ToolInfo : Thrift.Protocol.TBase
	{
		private Lantevan.JallaBex.Protocol.Common.ToolType _m_toolType;
		private Lantevan.JallaBex.Protocol.Common.PurchaseType _purchaseType;
		private int _price;
		/// <summary>
		/// Presence flags, one per field. They start false, and within this class only the setters
		/// touch them, always setting them true.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				m_toolType;
			public bool
				purchaseType;
			public bool
				price;
		}
		
		public ToolInfo() {
		}
		
		public Lantevan.JallaBex.Protocol.Common.ToolType m_toolType
		{
			get
			{
				return _m_toolType;
			}
			set
			{
				this.__isset.m_toolType = true;
				this._m_toolType = value;
			}
		}
		
		public Lantevan.JallaBex.Protocol.Common.PurchaseType purchaseType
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
		
		public int price
		{
			get
			{
				return _price;
			}
			set
			{
				this.__isset.price = true;
				this._price = value;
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
						// If field 1 arrives with a wire type other than I32, it is skipped rather
						// than read, and m_toolType and its flag stay as they were.
						if (field.Type == Thrift.Protocol.TType.I32) {
							// The raw integer is cast without checking that it names a defined
							// ToolType member.
							m_toolType = (Lantevan.JallaBex.Protocol.Common.ToolType)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							purchaseType = (Lantevan.JallaBex.Protocol.Common.PurchaseType)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							price = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ToolInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One TField instance is reused for every field, and each block below overwrites Name,
			// Type and ID before writing its header.
			field = new Thrift.Protocol.TField();
			if (__isset.m_toolType) {
				field.Name = "m_toolType";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)m_toolType);
				oprot.WriteFieldEnd();
			}
			if (__isset.purchaseType) {
				field.Name = "purchaseType";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)purchaseType);
				oprot.WriteFieldEnd();
			}
			// A price explicitly set to 0 is still written. An unassigned price is omitted, so a
			// reader sees 0 with its flag false.
			if (__isset.price) {
				field.Name = "price";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(price);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
