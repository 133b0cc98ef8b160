/*
 * Pairs a TrainingNPC under ID 1 with a TrainingRaceDetail under ID 2, each optional, and reads or
 * writes both as nested Thrift structs. The property setters track presence in __isset. Read and
 * Write both hand each nested object the same protocol, so its fields are read or written inline
 * within this struct.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceTraining
{
	[Serializable]
	public class TrainingLevel : Thrift.Protocol.TBase
	{
		private TrainingNPC _trainingNPC;
		private TrainingRaceDetail _race;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				trainingNPC;
			public bool
				race;
		}
		
		public TrainingLevel() {
		}
		
		public TrainingNPC TrainingNPC
		{
			get
			{
				return _trainingNPC;
			}
			set
			{
				this.__isset.trainingNPC = true;
				this._trainingNPC = value;
			}
		}
		
		public TrainingRaceDetail Race
		{
			get
			{
				return _race;
			}
			set
			{
				this.__isset.race = true;
				this._race = value;
			}
		}

		/// <summary>
		/// Unknown IDs and wrongly typed fields are skipped whole, including any nested content, so
		/// the loop resumes at the next field header.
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
						if (field.Type == Thrift.Protocol.TType.Struct) {
							TrainingNPC = new TrainingNPC();
							TrainingNPC.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							Race = new TrainingRaceDetail();
							Race.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TrainingLevel");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// A null TrainingNPC is omitted even when flagged. A Read on the far side then leaves
			// its property null and its flag false.
			if (TrainingNPC != null && __isset.trainingNPC) {
				field.Name = "trainingNPC";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				TrainingNPC.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (Race != null && __isset.race) {
				field.Name = "race";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				Race.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
