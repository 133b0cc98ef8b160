/*
 * Carries five optional values as fields 1 to 5: two i64s (acceptTime, totalTimeSpan), a car UUID
 * string, an assembly value sent as an i32, and a double grip. Setters flag presence, Read assigns
 * through them when the wire type matches, and Write emits the flagged fields in ID order; the
 * string also needs a non-null value to be written.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class AssemblyDeliverInfo : Thrift.Protocol.TBase
	{
		private long _acceptTime;
		private long _totalTimeSpan;
		private string _carUuid;
		private CarAssembly _assembly;
		private double _grip;
		/// <summary>
		/// Write reads these presence flags; they start false, and only the setters turn them on.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				acceptTime;
			public bool
				totalTimeSpan;
			public bool
				carUuid;
			public bool
				assembly;
			public bool
				grip;
		}
		
		public AssemblyDeliverInfo() {
		}
		
		public long AcceptTime
		{
			get
			{
				return _acceptTime;
			}
			set
			{
				this.__isset.acceptTime = true;
				this._acceptTime = value;
			}
		}
		
		public long TotalTimeSpan
		{
			get
			{
				return _totalTimeSpan;
			}
			set
			{
				this.__isset.totalTimeSpan = true;
				this._totalTimeSpan = value;
			}
		}
		
		public string CarUuid
		{
			get
			{
				return _carUuid;
			}
			set
			{
				this.__isset.carUuid = true;
				this._carUuid = value;
			}
		}
		
		public CarAssembly Assembly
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
		
		public double Grip
		{
			get
			{
				return _grip;
			}
			set
			{
				this.__isset.grip = true;
				this._grip = value;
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
						if (field.Type == Thrift.Protocol.TType.I64) {
							// Times are read as full 64-bit integers; an I32 sent for field 1 does
							// not match and is skipped, not widened.
							AcceptTime = iprot.ReadI64();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I64) {
							TotalTimeSpan = iprot.ReadI64();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.String) {
							CarUuid = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// Assembly arrives as an i32 and is cast to CarAssembly; Write casts
							// it back to int, so the number is kept in both directions.
							Assembly = (CarAssembly)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.Double) {
							// Grip must arrive as a Double; an integer-typed field 5 is skipped
							// instead of converted.
							Grip = iprot.ReadDouble();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AssemblyDeliverInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// The same TField instance serves every field; each branch reassigns Name, Type and ID
			// before using it.
			field = new Thrift.Protocol.TField();
			if (__isset.acceptTime) {
				field.Name = "acceptTime";
				field.Type = Thrift.Protocol.TType.I64;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(AcceptTime);
				oprot.WriteFieldEnd();
			}
			if (__isset.totalTimeSpan) {
				field.Name = "totalTimeSpan";
				field.Type = Thrift.Protocol.TType.I64;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(TotalTimeSpan);
				oprot.WriteFieldEnd();
			}
			// A null CarUuid is left out even if flagged, so a reader sees field 3 as absent
			// rather than empty.
			if (CarUuid != null && __isset.carUuid) {
				field.Name = "carUuid";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(CarUuid);
				oprot.WriteFieldEnd();
			}
			if (__isset.assembly) {
				field.Name = "assembly";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)Assembly);
				oprot.WriteFieldEnd();
			}
			// Example: setting only Grip = 0.5 yields one Double field with ID 5 followed by the
			// stop marker; the reader's other fields stay at their defaults with flags false.
			if (__isset.grip) {
				field.Name = "grip";
				field.Type = Thrift.Protocol.TType.Double;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteDouble(Grip);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
