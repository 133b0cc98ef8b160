/*
 * Carries the start-elimination response, with four optional fields at IDs 1 to 4: a user id, a
 * racing identifier string, and current dollar and gold balances. Setters mark presence in
 * __isset. Write emits flagged fields in ID order, with an added non-null check on the string.
 * Read restores fields by ID through the same setters until the stop marker.
 */
using System;
using Thrift.Protocol;

namespace Lantevan.Jallabex.Protocol.RaceElimination
{
  [Serializable]
  public class RspStartElimination : TBase
  {
    private int _userId;
    /// <summary>
    /// The only reference-type field, and the only one whose Write block also tests for null.
    /// </summary>
    private string _racingUUID;
    private int _currentDollar;
    private int _currentGold;

    /// <summary>
    /// All false on construction, so a response with nothing assigned writes just the stop marker.
    /// </summary>
    public Isset __isset;

    [Serializable]
    public struct Isset {
      public bool userId;
      public bool racingUUID;
      public bool currentDollar;
      public bool currentGold;
    }

    public RspStartElimination()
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
        this.__isset.userId = true;
        this._userId = value;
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
        // Setting null still flags the field, but Write then leaves it out.
        this.__isset.racingUUID = true;
        this._racingUUID = value;
      }
    }

    public int CurrentDollar
    {
      get
      {
        return this._currentDollar;
      }
      set
      {
        this.__isset.currentDollar = true;
        this._currentDollar = value;
      }
    }

    public int CurrentGold
    {
      get
      {
        return this._currentGold;
      }
      set
      {
        this.__isset.currentGold = true;
        this._currentGold = value;
      }
    }

    /// <summary>
    /// Field order on the wire is free because each field is matched by ID. A repeated ID
    /// overwrites the earlier value, and fields the stream lacks keep their prior values.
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
                        if (field.Type == TType.I32) {
                                this.UserId = iprot.ReadI32();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        // A field at ID 2 with any type other than String is skipped whole,
                        // keeping the reader aligned.
                        if (field.Type == TType.String) {
                                this.RacingUUID = iprot.ReadString();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.I32) {
                                this.CurrentDollar = iprot.ReadI32();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == TType.I32) {
                                this.CurrentGold = iprot.ReadI32();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Unknown IDs are consumed without effect.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes IDs 1 to 4 in ascending order, then the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("RspStartElimination");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            if (this.__isset.userId) {
              field.Name = "userId";
              field.Type = TType.I32;
              field.ID = 1;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(this.UserId);
              oprot.WriteFieldEnd();
            }
            if (this.RacingUUID != null && this.__isset.racingUUID) {
              field.Name = "racingUUID";
              field.Type = TType.String;
              field.ID = 2;
              oprot.WriteFieldBegin(field);
              oprot.WriteString(this.RacingUUID);
              oprot.WriteFieldEnd();
            }
            if (this.__isset.currentDollar) {
              field.Name = "currentDollar";
              field.Type = TType.I32;
              field.ID = 3;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(this.CurrentDollar);
              oprot.WriteFieldEnd();
            }
            // A CurrentGold of 0 assigned explicitly is sent. If it was never assigned the field
            // is absent, so the receiver's CurrentGold stays 0 with its flag false.
            if (this.__isset.currentGold) {
              field.Name = "currentGold";
              field.Type = TType.I32;
              field.ID = 4;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(this.CurrentGold);
              oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
    }

    /// <summary>
    /// Values print whether or not they are flagged, and a null RacingUUID prints as nothing.
    /// </summary>
    public override string ToString() {
            System.Text.StringBuilder __sb = new System.Text.StringBuilder("RspStartElimination(");
            __sb.Append("UserId: ");
            __sb.Append(this.UserId);
            __sb.Append(",RacingUUID: ");
            __sb.Append(this.RacingUUID);
            __sb.Append(",CurrentDollar: ");
            __sb.Append(this.CurrentDollar);
            __sb.Append(",CurrentGold: ");
            __sb.Append(this.CurrentGold);
            __sb.Append(")");
            return __sb.ToString();
    }
  }

}
