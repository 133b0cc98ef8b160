/*
 * Carries a product id string, an IAPResult enum and an integer amount under field IDs 1 to 3, and
 * converts them to and from a Thrift protocol stream. Property setters mark presence in __isset,
 * and Read fills the properties through them. Write emits the flagged fields in ID order, followed
 * by a Stop marker. The enum travels as a 32-bit integer in both directions.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class VerifyResult : Thrift.Protocol.TBase
	{
		private string _productId;
		private IAPResult _result;
		private int _amount;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				productId;
			public bool
				result;
			public bool
				amount;
		}
		
		public VerifyResult() {
		}
		
		public string productId
		{
			get
			{
				return _productId;
			}
			set
			{
				this.__isset.productId = true;
				this._productId = value;
			}
		}
		
		public IAPResult result
		{
			get
			{
				return _result;
			}
			set
			{
				this.__isset.result = true;
				this._result = value;
			}
		}
		
		public int amount
		{
			get
			{
				return _amount;
			}
			set
			{
				this.__isset.amount = true;
				this._amount = value;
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
							productId = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						// A result sent with a type other than I32 is skipped, leaving the
						// property and its flag unchanged.
						if (field.Type == Thrift.Protocol.TType.I32) {
							// The integer is cast without a range check, so a value with no
							// matching IAPResult member is kept as is.
							result = (IAPResult)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							amount = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("VerifyResult");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Only the string field needs a null test; the enum and int fields rely on their flags
			// alone.
			if (productId != null && __isset.productId) {
				field.Name = "productId";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(productId);
				oprot.WriteFieldEnd();
			}
			if (__isset.result) {
				field.Name = "result";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				// Written as its underlying integer, matching the cast used in Read.
				oprot.WriteI32((int)result);
				oprot.WriteFieldEnd();
			}
			if (__isset.amount) {
				field.Name = "amount";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(amount);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
