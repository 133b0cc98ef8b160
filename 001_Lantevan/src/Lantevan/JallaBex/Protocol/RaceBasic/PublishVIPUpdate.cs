/*
 * Carries two integers, OldLevel and NewLevel, as Thrift fields 1 and 2 of a struct named
 * PublishVIPUpdate. Each setter raises its own flag in __isset, and Write emits only flagged
 * fields in ID order, so either level can be sent alone. Read assigns through the setters,
 * flagging whichever of the two levels it finds.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class PublishVIPUpdate : Thrift.Protocol.TBase
	{
		private int _oldLevel;
		private int _newLevel;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				oldLevel;
			public bool
				newLevel;
		}
		
		public PublishVIPUpdate() {
		}
		
		public int OldLevel
		{
			get
			{
				return _oldLevel;
			}
			set
			{
				this.__isset.oldLevel = true;
				this._oldLevel = value;
			}
		}
		
		public int NewLevel
		{
			get
			{
				return _newLevel;
			}
			set
			{
				this.__isset.newLevel = true;
				this._newLevel = value;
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
						// A wrong wire type for either level is skipped. The level then keeps its
						// previous value, which for a fresh object is 0 with its flag still false.
						if (field.Type == Thrift.Protocol.TType.I32) {
							OldLevel = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							NewLevel = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishVIPUpdate");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// The two checks are independent: with only NewLevel = 5 assigned, the output is
			// struct begin, field 2 holding 5, the stop marker and struct end.
			if (__isset.oldLevel) {
				field.Name = "oldLevel";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(OldLevel);
				oprot.WriteFieldEnd();
			}
			if (__isset.newLevel) {
				field.Name = "newLevel";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(NewLevel);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
