/*
 * Carries a join-racing request of five optional fields (a user id, a car identifier string, a
 * one-byte level, a racing info id and a racing identifier string) to and from a Thrift protocol.
 * Each property setter records presence in the shared __isset flags, and Write checks those flags
 * to decide which fields go on the wire, so a field is sent only after it has been assigned. Read
 * walks the incoming fields by numeric ID until the stop marker and assigns them through the same
 * setters. A decoded object can therefore be written back out with the same set of present fields.
 */
using System;
using Thrift.Protocol;

namespace Lantevan.Jallabex.Protocol.RaceElimination
{
  [Serializable]
  public class RequestJoinRacing : TBase
  {
    /// <summary>
    /// Backing fields hold the C# defaults (0 or null) until assigned. The matching __isset flag,
    /// not the value, tells Write whether the field exists.
    /// </summary>
    private int _userId;
    private string _carUUID;
    private byte _level;
    private int _racingInfoID;
    private string _racingUUID;

    /// <summary>
    /// Public and mutable, so callers can clear a flag to drop a field from Write without touching
    /// its value, or set one directly to send a default such as UserId 0.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// A value type, so a new request starts with all five flags false, and writing it unchanged
    /// emits only the stop marker.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool userId;
      public bool carUUID;
      public bool level;
      public bool racingInfoID;
      public bool racingUUID;
    }

    public RequestJoinRacing()
    {
    }

    public int UserId
    {
      get
      {
        return this._userId;
      }
      set
      {
        // Presence is marked before the value is stored. Assigning 0 still counts, so UserId = 0
        // is written, while a never-assigned UserId is not.
        this.__isset.userId = true;
        this._userId = value;
      }
    }

    public string CarUUID
    {
      get
      {
        return this._carUUID;
      }
      set
      {
        // Assigning null sets the flag too, but Write also checks for null, so a null string is
        // left out rather than written.
        this.__isset.carUUID = true;
        this._carUUID = value;
      }
    }

    public byte Level
    {
      get
      {
        return this._level;
      }
      set
      {
        this.__isset.level = true;
        this._level = value;
      }
    }

    public int RacingInfoID
    {
      get
      {
        return this._racingInfoID;
      }
      set
      {
        this.__isset.racingInfoID = true;
        this._racingInfoID = value;
      }
    }

    public string RacingUUID
    {
      get
      {
        return this._racingUUID;
      }
      set
      {
        this.__isset.racingUUID = true;
        this._racingUUID = value;
      }
    }

    /// <summary>
    /// Reads fields in whatever order they arrive, because dispatch is by ID. Earlier state is not
    /// reset, so fields absent from the stream keep any values already on this object. If an ID
    /// repeats, the last value read wins.
    /// </summary>
    public void Read (TProtocol iprot)
    {
            iprot.ReadStructBegin();
            // Loops until the protocol reports a Stop field. Each pass must consume its field
            // fully so that the next ReadFieldBegin lands on a field header.
            while (true) {
                TField field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop) {
                    break;
                }
                switch (field.ID) {
                    case 1:
                        // The wire type must match the declared type. A field with ID 1 but a
                        // string type is skipped instead of misread, which leaves UserId unset.
                        if (field.Type == TType.I32) {
                                this.UserId = iprot.ReadI32();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.String) {
                                this.CarUUID = iprot.ReadString();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.Byte) {
                                this.Level = iprot.ReadByte();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == TType.I32) {
                                this.RacingInfoID = iprot.ReadI32();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 5:
                        if (field.Type == TType.String) {
                                this.RacingUUID = iprot.ReadString();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Unknown IDs are skipped whole, so a peer that sends extra fields still
                    // decodes.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields in ascending ID order 1 to 5, followed by the stop marker that Read waits for.
    /// </summary>
    public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("RequestJoinRacing");
            oprot.WriteStructBegin(struc);
            // One field descriptor is reused for every field. Name, Type and ID are all reassigned
            // before each WriteFieldBegin, so a new block must set all three or it inherits the
            // previous field's values.
            TField field = new TField();
            if (this.__isset.userId) {
              field.Name = "userId";
              field.Type = TType.I32;
              field.ID = 1;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(this.UserId);
              oprot.WriteFieldEnd();
            }
            // String fields need both a non-null value and the flag; the value-type fields need
            // only the flag.
            if (this.CarUUID != null && this.__isset.carUUID) {
              field.Name = "carUUID";
              field.Type = TType.String;
              field.ID = 2;
              oprot.WriteFieldBegin(field);
              oprot.WriteString(this.CarUUID);
              oprot.WriteFieldEnd();
            }
            if (this.__isset.level) {
              field.Name = "level";
              field.Type = TType.Byte;
              field.ID = 3;
              oprot.WriteFieldBegin(field);
              oprot.WriteByte(this.Level);
              oprot.WriteFieldEnd();
            }
            if (this.__isset.racingInfoID) {
              field.Name = "racingInfoID";
              field.Type = TType.I32;
              field.ID = 4;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(this.RacingInfoID);
              oprot.WriteFieldEnd();
            }
            if (this.RacingUUID != null && this.__isset.racingUUID) {
              field.Name = "racingUUID";
              field.Type = TType.String;
              field.ID = 5;
              oprot.WriteFieldBegin(field);
              oprot.WriteString(this.RacingUUID);
              oprot.WriteFieldEnd();
            }
            // The reader's loop ends only on this stop marker.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
    }

    /// <summary>
    /// Formats stored values regardless of the __isset flags, so an unset number shows as 0 and a
    /// null string as nothing.
    /// </summary>
    public override string ToString() {
            System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestJoinRacing(");
            __sb.Append("UserId: ");
            __sb.Append(this.UserId);
            __sb.Append(",CarUUID: ");
            __sb.Append(this.CarUUID);
            __sb.Append(",Level: ");
            __sb.Append(this.Level);
            __sb.Append(",RacingInfoID: ");
            __sb.Append(this.RacingInfoID);
            __sb.Append(",RacingUUID: ");
            __sb.Append(this.RacingUUID);
            __sb.Append(")");
            return __sb.ToString();
    }
  }

}
