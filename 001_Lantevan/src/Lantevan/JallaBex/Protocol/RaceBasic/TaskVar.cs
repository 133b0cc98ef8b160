/*
 * Holds a pair of 64-bit counts, currentVolume and totalVolume, and reads or writes them as a
 * two-field Thrift struct. TaskDetail reads and writes a list of these as its taskProgress. Both
 * setters mark their __isset flag, and Write emits each count only when its flag is set.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class TaskVar : Thrift.Protocol.TBase
	{
		private long _currentVolume;
		private long _totalVolume;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				currentVolume;
			public bool
				totalVolume;
		}
		
		/// <summary>
		/// A new instance has both counts at 0 and both flags false, so writing it untouched
		/// produces an empty struct.
		/// </summary>
		public TaskVar() {
		}
		
		public long currentVolume
		{
			get
			{
				return _currentVolume;
			}
			set
			{
				this.__isset.currentVolume = true;
				this._currentVolume = value;
			}
		}
		
		public long totalVolume
		{
			get
			{
				return _totalVolume;
			}
			set
			{
				this.__isset.totalVolume = true;
				this._totalVolume = value;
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
						// Only I64 is accepted. A 32-bit value sent under ID 1 is skipped rather
						// than widened, so currentVolume keeps its prior value and flag.
						if (field.Type == Thrift.Protocol.TType.I64) {
							currentVolume = iprot.ReadI64();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I64) {
							totalVolume = iprot.ReadI64();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TaskVar");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Both fields are value types, so the flag is the only condition, and a flagged 0 is
			// still written.
			if (__isset.currentVolume) {
				field.Name = "currentVolume";
				field.Type = Thrift.Protocol.TType.I64;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(currentVolume);
				oprot.WriteFieldEnd();
			}
			if (__isset.totalVolume) {
				field.Name = "totalVolume";
				field.Type = Thrift.Protocol.TType.I64;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(totalVolume);
				oprot.WriteFieldEnd();
			}
			// The Stop marker closes the field list; the reader's loop depends on it to end.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
