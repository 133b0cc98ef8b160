/*
 * Transfers a Thrift struct with three optional parts: a list of CarInfo (ID 1), a CarDeliverInfos
 * struct (ID 2) and an AssemblyDeliverInfos struct (ID 3). Each setter raises the matching __isset
 * flag. Read walks the fields until Stop, building a fresh list from the list header's count and
 * creating new nested objects whose own Read consumes their bytes. Write emits each part only when
 * it is non-null and flagged, in ID order, and then writes a stop marker.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponseGarage : Thrift.Protocol.TBase
	{
		private List<CarInfo> _cars;
		private CarDeliverInfos _delivers;
		private AssemblyDeliverInfos _assemblyDelivers;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				cars;
			public bool
				delivers;
			public bool
				assemblyDelivers;
		}
		
		public ResponseGarage() {
		}
		
		public List<CarInfo> Cars
		{
			get
			{
				return _cars;
			}
			set
			{
				this.__isset.cars = true;
				this._cars = value;
			}
		}
		
		public CarDeliverInfos Delivers
		{
			get
			{
				return _delivers;
			}
			set
			{
				this.__isset.delivers = true;
				this._delivers = value;
			}
		}
		
		public AssemblyDeliverInfos AssemblyDelivers
		{
			get
			{
				return _assemblyDelivers;
			}
			set
			{
				this.__isset.assemblyDelivers = true;
				this._assemblyDelivers = value;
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
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								// Cars is replaced, not appended to, so a second ID 1 in one
								// message discards the cars read from the first.
								Cars = new List<CarInfo>();
								Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
								// Each of the header's Count elements is a full CarInfo struct;
								// for example, a count of 2 reads two CarInfo structs back to back
								// before ReadListEnd.
								for (int _i0 = 0; _i0 < _list0.Count; ++_i0)
								{
									CarInfo _elem0;
									_elem0 = new CarInfo();
									_elem0.Read(iprot);
									Cars.Add(_elem0);
								}
								iprot.ReadListEnd();
							}
						} else { 
							// A field 1 that is not a list is skipped, leaving Cars and its flag
							// as they were.
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							Delivers = new CarDeliverInfos();
							Delivers.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							AssemblyDelivers = new AssemblyDeliverInfos();
							AssemblyDelivers.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseGarage");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (Cars != null && __isset.cars) {
				field.Name = "cars";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					// Element type Struct and the current count go into the header so the reader
					// knows how many nested CarInfo structs follow.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Cars.Count));
					foreach (CarInfo _iter1 in Cars)
					{
						_iter1.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (Delivers != null && __isset.delivers) {
				field.Name = "delivers";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				Delivers.Write(oprot);
				oprot.WriteFieldEnd();
			}
			// Nested structs need both checks; a flagged null is silently left out.
			if (AssemblyDelivers != null && __isset.assemblyDelivers) {
				field.Name = "assemblyDelivers";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				AssemblyDelivers.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
