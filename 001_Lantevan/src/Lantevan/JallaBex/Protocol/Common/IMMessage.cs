/*
 * Thrift struct for one message with five optional fields: type, source ID, text, race ID and
 * target ID. Setters raise the matching __isset flag; Read assigns through them, and Write sends
 * only flagged fields in ID order, then the stop marker.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class IMMessage : Thrift.Protocol.TBase
	{
		private IMMessageType _messageType;
		private string _sourceID;
		private string _message;
		private string _raceID;
		private int _targetID;
		/// <summary>
		/// Flags start false and nothing in this class lowers them; assigning an empty string or 0
		/// still counts as set and is sent.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				messageType;
			public bool
				sourceID;
			public bool
				message;
			public bool
				raceID;
			public bool
				targetID;
		}
		
		public IMMessage() {
		}
		
		public IMMessageType MessageType
		{
			get
			{
				return _messageType;
			}
			set
			{
				this.__isset.messageType = true;
				this._messageType = value;
			}
		}
		
		public string SourceID
		{
			get
			{
				return _sourceID;
			}
			set
			{
				this.__isset.sourceID = true;
				this._sourceID = value;
			}
		}
		
		public string Message
		{
			get
			{
				return _message;
			}
			set
			{
				this.__isset.message = true;
				this._message = value;
			}
		}
		
		public string RaceID
		{
			get
			{
				return _raceID;
			}
			set
			{
				this.__isset.raceID = true;
				this._raceID = value;
			}
		}
		
		public int TargetID
		{
			get
			{
				return _targetID;
			}
			set
			{
				this.__isset.targetID = true;
				this._targetID = value;
			}
		}
		
		/// <summary>
		/// Fields absent from the stream keep their earlier values and flags, since Read does not
		/// clear the object.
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
						if (field.Type == Thrift.Protocol.TType.I32) {
							// The int is cast to IMMessageType without a range check, so unknown
							// numbers pass through as unnamed enum values.
							MessageType = (IMMessageType)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							SourceID = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.String) {
							Message = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.String) {
							RaceID = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						// TargetID is a 32-bit int while SourceID is a string; a field sent with
						// any other wire type is skipped, leaving the property unchanged.
						if (field.Type == Thrift.Protocol.TType.I32) {
							TargetID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs are skipped by their wire type, so extra fields from a sender do
					// not stop the read.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("IMMessage");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.messageType) {
				field.Name = "messageType";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)MessageType);
				oprot.WriteFieldEnd();
			}
			// Each of the three strings is written only if flagged and non-null; a null assigned
			// through the setter raises the flag, but the field is left out.
			if (SourceID != null && __isset.sourceID) {
				field.Name = "sourceID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(SourceID);
				oprot.WriteFieldEnd();
			}
			if (Message != null && __isset.message) {
				field.Name = "message";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Message);
				oprot.WriteFieldEnd();
			}
			if (RaceID != null && __isset.raceID) {
				field.Name = "raceID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(RaceID);
				oprot.WriteFieldEnd();
			}
			// For example, a message with only MessageType and TargetID = 7 set writes fields 1
			// and 5, then the stop marker.
			if (__isset.targetID) {
				field.Name = "targetID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(TargetID);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
