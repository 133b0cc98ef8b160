/*
 * Carries two optional strings, Name and CarName under IDs 1 and 2, and an integer LvOrder under
 * ID 3, serialised as one Thrift struct. Setters flag presence. Write sends the strings only when
 * flagged and non-null, and the integer whenever it is flagged. Read keeps only fields with the
 * expected ID and wire type.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceTraining
{
	[Serializable]
	public class TrainingNPC : Thrift.Protocol.TBase
	{
		private string _name;
		private string _carName;
		private int _lvOrder;
		/// <summary>
		/// LvOrder reads as 0 both when it was never sent and when it was sent as 0; only its flag
		/// separates the two cases.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				name;
			public bool
				carName;
			public bool
				lvOrder;
		}
		
		public TrainingNPC() {
		}
		
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				this.__isset.name = true;
				this._name = value;
			}
		}
		
		public string CarName
		{
			get
			{
				return _carName;
			}
			set
			{
				this.__isset.carName = true;
				this._carName = value;
			}
		}
		
		public int LvOrder
		{
			get
			{
				return _lvOrder;
			}
			set
			{
				this.__isset.lvOrder = true;
				this._lvOrder = value;
			}
		}

		/// <summary>
		/// Fields 1 and 2 must carry the String wire type and field 3 the I32 type. For example, a
		/// numeric value under ID 1 is skipped, and Name keeps its previous value and flag.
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
						if (field.Type == Thrift.Protocol.TType.String) {
							Name = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							CarName = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							LvOrder = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TrainingNPC");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (Name != null && __isset.name) {
				field.Name = "name";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Name);
				oprot.WriteFieldEnd();
			}
			if (CarName != null && __isset.carName) {
				field.Name = "carName";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(CarName);
				oprot.WriteFieldEnd();
			}
			// The integer has no null state, so only its flag decides whether it is written.
			if (__isset.lvOrder) {
				field.Name = "lvOrder";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(LvOrder);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
