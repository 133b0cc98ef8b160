/*
 * Carries two I32 values and one 16-bit value as a Thrift struct with IDs 1 to 3. Setters raise
 * the matching __isset flag, Read decodes each field only when its wire type matches, and Write
 * emits only the flagged fields followed by Stop.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class VipTaskInfo : Thrift.Protocol.TBase
	{
		private int _vipLevel;
		private int _needLv;
		/// <summary>
		/// Stored as a short and sent as I16, so it holds only values from -32768 to 32767.
		/// </summary>
		private short _level;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				vipLevel;
			public bool
				needLv;
			public bool
				level;
		}
		
		public VipTaskInfo() {
		}
		
		public int vipLevel
		{
			get
			{
				return _vipLevel;
			}
			set
			{
				this.__isset.vipLevel = true;
				this._vipLevel = value;
			}
		}
		
		public int needLv
		{
			get
			{
				return _needLv;
			}
			set
			{
				this.__isset.needLv = true;
				this._needLv = value;
			}
		}
		
		public short level
		{
			get
			{
				return _level;
			}
			set
			{
				this.__isset.level = true;
				this._level = value;
			}
		}

		/// <summary>
		/// Consumes headers until Stop. A mismatched or unknown field is skipped, leaving that
		/// property at its default with its flag unset.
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
						if (field.Type == Thrift.Protocol.TType.I32) {
							vipLevel = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							needLv = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						// Field 3 is expected as I16 specifically. If it is sent as I32, it is
						// skipped and level stays 0 and unflagged.
						if (field.Type == Thrift.Protocol.TType.I16) {
							level = iprot.ReadI16();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("VipTaskInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.vipLevel) {
				field.Name = "vipLevel";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(vipLevel);
				oprot.WriteFieldEnd();
			}
			if (__isset.needLv) {
				field.Name = "needLv";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(needLv);
				oprot.WriteFieldEnd();
			}
			// Must stay I16 to match Read; writing it as I32 would make a reader of this class
			// skip the field.
			if (__isset.level) {
				field.Name = "level";
				field.Type = Thrift.Protocol.TType.I16;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI16(level);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
