/*
 * Holds an item id and two integer amounts and moves them through a Thrift protocol. Each property
 * setter records in __isset that its value was assigned. Read fills the properties from fields 1
 * to 3 through those setters. Write emits only the fields whose flags are set, so a field that was
 * never assigned is left out rather than sent as zero or null.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class PublishAccountFill : Thrift.Protocol.TBase
	{
		private string _itemId;
		private int _goldInSeverAfterFill;
		private int _diamondInSeverAfterFill;
		/// <summary>
		/// Presence flags, one per field. A flag turns true on any assignment, including null or
		/// zero, and nothing here turns it back to false.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				itemId;
			public bool
				goldInSeverAfterFill;
			public bool
				diamondInSeverAfterFill;
		}
		
		public PublishAccountFill() {
		}
		
		public string ItemId
		{
			get
			{
				return _itemId;
			}
			set
			{
				this.__isset.itemId = true;
				this._itemId = value;
			}
		}
		
		public int GoldInSeverAfterFill
		{
			get
			{
				return _goldInSeverAfterFill;
			}
			set
			{
				this.__isset.goldInSeverAfterFill = true;
				this._goldInSeverAfterFill = value;
			}
		}
		
		public int DiamondInSeverAfterFill
		{
			get
			{
				return _diamondInSeverAfterFill;
			}
			set
			{
				this.__isset.diamondInSeverAfterFill = true;
				this._diamondInSeverAfterFill = value;
			}
		}

		/// <summary>
		/// Read does not clear existing values or flags first, so on a reused instance a field
		/// missing from the input keeps its earlier value.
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
						// A field whose id matches but whose wire type differs is skipped, which
						// leaves the property and its flag as they were.
						if (field.Type == Thrift.Protocol.TType.String) {
							ItemId = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							GoldInSeverAfterFill = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							DiamondInSeverAfterFill = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishAccountFill");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// The string is written only when it is both set and non-null, so setting ItemId to
			// null makes Write leave field 1 out.
			if (ItemId != null && __isset.itemId) {
				field.Name = "itemId";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(ItemId);
				oprot.WriteFieldEnd();
			}
			// An integer needs only its flag. An explicit 0 set through the property is written,
			// while an unset one is omitted.
			if (__isset.goldInSeverAfterFill) {
				field.Name = "goldInSeverAfterFill";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GoldInSeverAfterFill);
				oprot.WriteFieldEnd();
			}
			if (__isset.diamondInSeverAfterFill) {
				field.Name = "diamondInSeverAfterFill";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(DiamondInSeverAfterFill);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
