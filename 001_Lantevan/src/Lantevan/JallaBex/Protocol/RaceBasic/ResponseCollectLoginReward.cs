/*
 * Exchanges four optional fields over Thrift: three 32-bit integers (glory, gold and cash at IDs
 * 1, 3 and 4) and a nested CarInfo struct at ID 2. Each setter records presence in __isset. Read
 * assigns through the setters and hands the nested struct to CarInfo.Read, which consumes its
 * bytes up to its own end marker. Write emits the flagged fields in ID order and finishes with a
 * stop marker.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponseCollectLoginReward : Thrift.Protocol.TBase
	{
		private int _glory;
		/// <summary>
		/// Reference-typed, so it can be null even when its __isset flag is true.
		/// </summary>
		private CarInfo _assembly;
		private int _gold;
		private int _cash;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				glory;
			public bool
				assembly;
			public bool
				gold;
			public bool
				cash;
		}
		
		public ResponseCollectLoginReward() {
		}
		
		public int Glory
		{
			get
			{
				return _glory;
			}
			set
			{
				this.__isset.glory = true;
				this._glory = value;
			}
		}
		
		public CarInfo assembly
		{
			get
			{
				return _assembly;
			}
			set
			{
				this.__isset.assembly = true;
				this._assembly = value;
			}
		}
		
		public int gold
		{
			get
			{
				return _gold;
			}
			set
			{
				this.__isset.gold = true;
				this._gold = value;
			}
		}
		
		public int cash
		{
			get
			{
				return _cash;
			}
			set
			{
				this.__isset.cash = true;
				this._cash = value;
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
							Glory = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// A fresh CarInfo is built for each occurrence, so a repeated ID 2
							// replaces the earlier one rather than merging with it.
							assembly = new CarInfo();
							assembly.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							gold = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							cash = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// IDs other than 1 to 4 are skipped, including any nested content they carry.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseCollectLoginReward");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.glory) {
				field.Name = "glory";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Glory);
				oprot.WriteFieldEnd();
			}
			// Both a non-null value and a raised flag are required; assigning null through the
			// setter raises the flag, yet the field is still omitted.
			if (assembly != null && __isset.assembly) {
				field.Name = "assembly";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				// The nested struct writes its own begin, fields and stop, bracketed here by the
				// field header and field end.
				assembly.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (__isset.gold) {
				field.Name = "gold";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(gold);
				oprot.WriteFieldEnd();
			}
			if (__isset.cash) {
				field.Name = "cash";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(cash);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
