/*
 * Moves two optional 32-bit integers, freeDice at ID 1 and diceNum at ID 2, between memory and a
 * Thrift protocol. Assigning a property raises its __isset flag. Read reads fields until Stop and
 * assigns the matching ones through the properties, and Write sends only flagged fields before the
 * stop marker.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponseCollectUserSortAward : Thrift.Protocol.TBase
	{
		private int _freeDice;
		private int _diceNum;
		/// <summary>
		/// The flags are public and writable, so clearing one directly drops that field from the
		/// next Write without touching its stored value.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				freeDice;
			public bool
				diceNum;
		}
		
		public ResponseCollectUserSortAward() {
		}
		
		public int freeDice
		{
			get
			{
				return _freeDice;
			}
			set
			{
				this.__isset.freeDice = true;
				this._freeDice = value;
			}
		}
		
		public int diceNum
		{
			get
			{
				return _diceNum;
			}
			set
			{
				this.__isset.diceNum = true;
				this._diceNum = value;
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
							freeDice = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						// ID 2 is read only when it is sent as I32; otherwise its bytes are
						// skipped and diceNum keeps its previous value.
						if (field.Type == Thrift.Protocol.TType.I32) {
							diceNum = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseCollectUserSortAward");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.freeDice) {
				field.Name = "freeDice";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(freeDice);
				oprot.WriteFieldEnd();
			}
			// A field is written only when flagged; a zero that was explicitly assigned is still
			// sent.
			if (__isset.diceNum) {
				field.Name = "diceNum";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(diceNum);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
