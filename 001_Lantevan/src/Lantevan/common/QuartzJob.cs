/*
 * Holds a job record of eight fields and converts it to and from the Thrift wire format through
 * any TProtocol. Each property setter raises the matching flag in __isset, and Write emits a field
 * only when its flag is set, so a freshly built object writes an empty struct until its properties
 * are assigned. Read assigns through the same setters, so every field it decodes is flagged and
 * goes out again on a later Write. Field IDs 1 to 8 and their wire types must match between Read
 * and Write, because the reader checks both before accepting a value.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lantevan.common
{
	[Serializable]
	public class QuartzJob : TBase
	{
		private string _jobName;
		private string _className;
		private long _startTime;
			private Dictionary<string, string> _dataMap;
		private int _totalCount;
		private int _finishCount;
		private int _interval;
		private StoreIntervalUnit _unit;

		/// <summary>
		/// One flag per field, all false on a new object because bool fields default to false; only
		/// the property setters set them, and nothing in this class clears them.
		/// </summary>
		[Serializable]
		public struct Isset {
			public bool jobName;
			public bool className;
			public bool startTime;
			public bool dataMap;
			public bool totalCount;
			public bool finishCount;
			public bool interval;
			public bool unit;
		}

		public Isset __isset;
		public string JobName
		{
			get
			{
				return _jobName;
			}
			set
			{
				// Assigning null still sets the flag, but Write also checks reference fields for
				// null, so a null JobName is left out of the output.
				__isset.jobName = true;
				this._jobName = value;
			}
		}

		public string ClassName
		{
			get
			{
				return _className;
			}
			set
			{
				__isset.className = true;
				this._className = value;
			}
		}

		public long StartTime
		{
			get
			{
				return _startTime;
			}
			set
			{
				__isset.startTime = true;
				this._startTime = value;
			}
		}

		public Dictionary<string, string> DataMap
		{
			get
			{
				return _dataMap;
			}
			set
			{
				__isset.dataMap = true;
				this._dataMap = value;
			}
		}

		public int TotalCount
		{
			get
			{
				return _totalCount;
			}
			set
			{
				__isset.totalCount = true;
				this._totalCount = value;
			}
		}

		public int FinishCount
		{
			get
			{
				return _finishCount;
			}
			set
			{
				__isset.finishCount = true;
				this._finishCount = value;
			}
		}

		public int Interval
		{
			get
			{
				return _interval;
			}
			set
			{
				__isset.interval = true;
				this._interval = value;
			}
		}

		public StoreIntervalUnit Unit
		{
			get
			{
				return _unit;
			}
			set
			{
				__isset.unit = true;
				this._unit = value;
			}
		}


		/// <summary>
		/// Fields may arrive in any order or be missing; each one read is applied through its
		/// property, and the loop ends at the Stop marker that Write emits last.
		/// </summary>
		public void Read (TProtocol iprot)
		{
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == TType.String) {
							JobName = iprot.ReadString();
						} else { 
							// A known ID arriving with an unexpected wire type is skipped rather
							// than throwing, so that field simply stays unset.
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.String) {
							ClassName = iprot.ReadString();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I64) {
							StartTime = iprot.ReadI64();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.Map) {
							{
								// A fresh dictionary replaces any earlier one; if the stream
								// repeats a key, the indexer keeps the last value instead of
								// throwing as Add would.
								DataMap = new Dictionary<string, string>();
								TMap _map3 = iprot.ReadMapBegin();
								for( int _i4 = 0; _i4 < _map3.Count; ++_i4)
								{
									string _key5;
									string _val6;
									_key5 = iprot.ReadString();
									_val6 = iprot.ReadString();
									DataMap[_key5] = _val6;
								}
								iprot.ReadMapEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.I32) {
							TotalCount = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.I32) {
							FinishCount = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.I32) {
							Interval = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.I32) {
							// The int is cast without a range check, so a number with no named
							// StoreIntervalUnit member is stored as it is.
							Unit = (StoreIntervalUnit)iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default: 
						// Any ID outside 1 to 8 is skipped whole, nested content included, so
						// extra fields in the stream don't break the read.
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}

		public void Write(TProtocol oprot) {
			TStruct struc = new TStruct("QuartzJob");
			oprot.WriteStructBegin(struc);
			// One TField instance is reused; each block overwrites Name, Type and ID before
			// WriteFieldBegin, so those three assignments have to stay together.
			TField field = new TField();
			if (JobName != null && __isset.jobName) {
				field.Name = "jobName";
				field.Type = TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(JobName);
				oprot.WriteFieldEnd();
			}
			if (ClassName != null && __isset.className) {
				field.Name = "className";
				field.Type = TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(ClassName);
				oprot.WriteFieldEnd();
			}
			// Value-type fields depend only on the flag: a StartTime of 0 that was assigned is
			// written, while one never assigned is omitted.
			if (__isset.startTime) {
				field.Name = "startTime";
				field.Type = TType.I64;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(StartTime);
				oprot.WriteFieldEnd();
			}
			if (DataMap != null && __isset.dataMap) {
				field.Name = "dataMap";
				field.Type = TType.Map;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteMapBegin(new TMap(TType.String, TType.String, DataMap.Count));
					foreach (string _iter7 in DataMap.Keys)
					{
						oprot.WriteString(_iter7);
						oprot.WriteString(DataMap[_iter7]);
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (__isset.totalCount) {
				field.Name = "totalCount";
				field.Type = TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(TotalCount);
				oprot.WriteFieldEnd();
			}
			if (__isset.finishCount) {
				field.Name = "finishCount";
				field.Type = TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(FinishCount);
				oprot.WriteFieldEnd();
			}
			if (__isset.interval) {
				field.Name = "interval";
				field.Type = TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Interval);
				oprot.WriteFieldEnd();
			}
			if (__isset.unit) {
				field.Name = "unit";
				field.Type = TType.I32;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)Unit);
				oprot.WriteFieldEnd();
			}
			// This stop marker is what ends Read's loop; without it the reader would keep
			// consuming whatever bytes follow.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Prints every property regardless of its flag, so unset fields show their defaults, such
		/// as 0, and null strings add nothing between the labels.
		/// </summary>
		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("QuartzJob(");
			__sb.Append("JobName: ");
			__sb.Append(JobName);
			__sb.Append(",ClassName: ");
			__sb.Append(ClassName);
			__sb.Append(",StartTime: ");
			__sb.Append(StartTime);
			__sb.Append(",DataMap: ");
			__sb.Append(DataMap);
			__sb.Append(",TotalCount: ");
			__sb.Append(TotalCount);
			__sb.Append(",FinishCount: ");
			__sb.Append(FinishCount);
			__sb.Append(",Interval: ");
			__sb.Append(Interval);
			__sb.Append(",Unit: ");
			__sb.Append(Unit);
			__sb.Append(")");
			return __sb.ToString();
		}
	}
}
