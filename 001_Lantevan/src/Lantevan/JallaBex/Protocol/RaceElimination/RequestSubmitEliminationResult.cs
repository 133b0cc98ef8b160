/*
 * Carries a submit-elimination-result request of four optional fields across a Thrift protocol: a
 * racing identifier string, a user id, a replay identifier string and a one-byte position. Setters
 * flag presence in __isset. Write sends only flagged fields, in ID order 1 to 4, and for the two
 * strings only non-null ones. Read restores fields by ID through the same setters until the stop
 * marker.
 */
using System;
using Thrift.Protocol;

namespace Lantevan.Jallabex.Protocol.RaceElimination
{
  [Serializable]
  public class RequestSubmitEliminationResult : TBase
  {
    /// <summary>
    /// Wire IDs follow declaration order: _racingUuid is 1, _userId 2, _replayId 3 and _pos 4.
    /// </summary>
    private string _racingUuid;
    private int _userId;
    private string _replayId;
    /// <summary>
    /// A C# byte, so it holds 0 to 255 and is sent with the Byte wire type.
    /// </summary>
    private byte _pos;

    /// <summary>
    /// Every setter writes to these presence flags and Write reads them; a fresh object has all
    /// four false.
    /// </summary>
    public Isset __isset;

    [Serializable]
    public struct Isset {
      public bool racingUuid;
      public bool userId;
      public bool replayId;
      public bool pos;
    }

    public RequestSubmitEliminationResult()
    {
    }

    public string RacingUuid
    {
      get
      {
        return this._racingUuid;
      }
      set
      {
        this.__isset.racingUuid = true;
        this._racingUuid = value;
      }
    }

    public int UserId
    {
      get
      {
        return this._userId;
      }
      set
      {
        this.__isset.userId = true;
        this._userId = value;
      }
    }

    public string ReplayId
    {
      get
      {
        return this._replayId;
      }
      set
      {
        this.__isset.replayId = true;
        this._replayId = value;
      }
    }

    public byte Pos
    {
      get
      {
        return this._pos;
      }
      set
      {
        this.__isset.pos = true;
        this._pos = value;
      }
    }

    /// <summary>
    /// Dispatches on field ID. A known ID with an unexpected wire type is skipped and its flag
    /// stays as it was, so check __isset before relying on Pos or UserId, whose defaults are 0.
    /// </summary>
    public void Read (TProtocol iprot)
    {
            iprot.ReadStructBegin();
            while (true) {
                TField field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop) {
                    break;
                }
                switch (field.ID) {
                    case 1:
                        if (field.Type == TType.String) {
                                this.RacingUuid = iprot.ReadString();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.I32) {
                                this.UserId = iprot.ReadI32();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.String) {
                                this.ReplayId = iprot.ReadString();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == TType.Byte) {
                                this.Pos = iprot.ReadByte();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Skipping unknown IDs keeps the reader aligned on the next field header.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits IDs in ascending order, even though Read accepts any order.
    /// </summary>
    public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("RequestSubmitEliminationResult");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            // A RacingUuid that was assigned null keeps its flag set but is left out here.
            if (this.RacingUuid != null && this.__isset.racingUuid) {
              field.Name = "racingUuid";
              field.Type = TType.String;
              field.ID = 1;
              oprot.WriteFieldBegin(field);
              oprot.WriteString(this.RacingUuid);
              oprot.WriteFieldEnd();
            }
            if (this.__isset.userId) {
              field.Name = "userId";
              field.Type = TType.I32;
              field.ID = 2;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(this.UserId);
              oprot.WriteFieldEnd();
            }
            if (this.ReplayId != null && this.__isset.replayId) {
              field.Name = "replayId";
              field.Type = TType.String;
              field.ID = 3;
              oprot.WriteFieldBegin(field);
              oprot.WriteString(this.ReplayId);
              oprot.WriteFieldEnd();
            }
            // Pos = 0 assigned explicitly is sent as 0, while an unassigned Pos is not sent at
            // all. The receiver can tell the two apart only through its own presence flags.
            if (this.__isset.pos) {
              field.Name = "pos";
              field.Type = TType.Byte;
              field.ID = 4;
              oprot.WriteFieldBegin(field);
              oprot.WriteByte(this.Pos);
              oprot.WriteFieldEnd();
            }
            // Ends the field list so the reader's loop stops.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
    }

    /// <summary>
    /// Shows stored values whether or not they are flagged.
    /// </summary>
    public override string ToString() {
            System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestSubmitEliminationResult(");
            __sb.Append("RacingUuid: ");
            __sb.Append(this.RacingUuid);
            __sb.Append(",UserId: ");
            __sb.Append(this.UserId);
            __sb.Append(",ReplayId: ");
            __sb.Append(this.ReplayId);
            __sb.Append(",Pos: ");
            __sb.Append(this.Pos);
            __sb.Append(")");
            return __sb.ToString();
    }
  }

}
