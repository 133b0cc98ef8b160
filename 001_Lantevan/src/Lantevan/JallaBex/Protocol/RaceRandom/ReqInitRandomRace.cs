/*
 * Wraps a nested RandomAIData and a 32-bit grade as a Thrift struct. Reading field 1 builds a new
 * RandomAIData and hands the same protocol to its Read, which consumes up to that struct's own
 * stop marker before this loop resumes. Writing reverses the path through RandomAI.Write. Fields
 * are written only when flagged, and the nested struct also only when non-null.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceRandom
{
	[Serializable]
	public class ReqInitRandomRace : Thrift.Protocol.TBase
	{
		private RandomAIData _randomAI;
		private int _grade;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				randomAI;
			public bool
				grade;
		}
		
		public ReqInitRandomRace() {
		}
		
		public RandomAIData RandomAI
		{
			get
			{
				return _randomAI;
			}
			set
			{
				this.__isset.randomAI = true;
				this._randomAI = value;
			}
		}
		
		public int Grade
		{
			get
			{
				return _grade;
			}
			set
			{
				this.__isset.grade = true;
				this._grade = value;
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
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// A fresh instance is created per occurrence, so values from an
							// earlier RandomAI object never leak into the newly read one.
							RandomAI = new RandomAIData();
							// The nested Read must consume the whole inner struct, including its
							// stop marker, or the next ReadFieldBegin here would see the inner
							// fields.
							RandomAI.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Grade = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqInitRandomRace");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// A flagged but null RandomAI is omitted; Grade is written whenever its flag is set,
			// even when its value is 0.
			if (RandomAI != null && __isset.randomAI) {
				field.Name = "randomAI";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				RandomAI.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (__isset.grade) {
				field.Name = "grade";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Grade);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
