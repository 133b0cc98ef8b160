/*
 * Bundles three optional nested structs and serialises them over a Thrift protocol: a
 * TrainingLevel under ID 1, a PVPAward under ID 2 and a LvUpResult under ID 3. Setters mark
 * __isset, and Write emits only fields that are both flagged and non-null. Read rebuilds each
 * nested struct by creating it and delegating to its own Read. That call in turn handles the
 * TrainingNPC and TrainingRaceDetail inside a TrainingLevel.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceTraining
{
	[Serializable]
	public class ResponseNextTrainignLevel : Thrift.Protocol.TBase
	{
		private TrainingLevel _nextLevel;
		private Lantevan.JallaBex.Protocol.Common.PVPAward _award;
		private Lantevan.JallaBex.Protocol.Common.LvUpResult _lvUp;
		/// <summary>
		/// Flags stay false for fields missing from decoded input, which lets callers tell an
		/// absent award from one that was sent.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				nextLevel;
			public bool
				award;
			public bool
				lvUp;
		}
		
		public ResponseNextTrainignLevel() {
		}
		
		public TrainingLevel NextLevel
		{
			get
			{
				return _nextLevel;
			}
			set
			{
				this.__isset.nextLevel = true;
				this._nextLevel = value;
			}
		}
		
		public Lantevan.JallaBex.Protocol.Common.PVPAward Award
		{
			get
			{
				return _award;
			}
			set
			{
				this.__isset.award = true;
				this._award = value;
			}
		}
		
		public Lantevan.JallaBex.Protocol.Common.LvUpResult LvUp
		{
			get
			{
				return _lvUp;
			}
			set
			{
				this.__isset.lvUp = true;
				this._lvUp = value;
			}
		}

		/// <summary>
		/// A struct-typed field that arrives with any other wire type is skipped instead of
		/// failing. The matching property then stays null and its flag stays false, unless either
		/// was already set on this object.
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
							NextLevel = new TrainingLevel();
							NextLevel.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							Award = new Lantevan.JallaBex.Protocol.Common.PVPAward();
							Award.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							LvUp = new Lantevan.JallaBex.Protocol.Common.LvUpResult();
							LvUp.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseNextTrainignLevel");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// The nested Write emits the whole TrainingLevel, including its own field headers and
			// Stop, between this field's begin and end markers.
			if (NextLevel != null && __isset.nextLevel) {
				field.Name = "nextLevel";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				NextLevel.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (Award != null && __isset.award) {
				field.Name = "award";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				Award.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (LvUp != null && __isset.lvUp) {
				field.Name = "lvUp";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				LvUp.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
