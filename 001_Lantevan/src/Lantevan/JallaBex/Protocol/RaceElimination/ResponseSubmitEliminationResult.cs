using System;
using Thrift.Protocol;

namespace Lantevan.Jallabex.Protocol.RaceElimination
{
  /// <summary>
  /// Reply to a submitted result, with dollar and gold amounts. Every field is an optional 32-bit
  /// integer. An absent field reads as 0 with its flag false, so __isset separates "not sent" from
  /// a real zero.
  /// </summary>
  [Serializable]
  public class ResponseSubmitEliminationResult : TBase
  {
    private int _decalDollar;
    private int _currentDollar;
    private int _currentGold;

    public Isset __isset;

    [Serializable]
    public struct Isset {
      public bool decalDollar;
      public bool currentDollar;
      public bool currentGold;
    }

    public ResponseSubmitEliminationResult()
    {
    }

    public int DecalDollar
    {
      get
      {
        return this._decalDollar;
      }
      set
      {
        this.__isset.decalDollar = true;
        this._decalDollar = value;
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
    /// Values are never cleared before reading. Reusing one instance across replies can leave stale
    /// amounts from an earlier reply.
    /// </summary>
    public void Read (TProtocol iprot)
    {
            iprot.ReadStructBegin();
            while (true) {
                TField field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop) {
                    break;
                }
                // Matching is by ID only. A field with a known ID but a non-I32 type is skipped
                // and keeps its previous value.
                switch (field.ID) {
                    case 1:
                        if (field.Type == TType.I32) {
                                this.DecalDollar = iprot.ReadI32();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.I32) {
                                this.CurrentDollar = iprot.ReadI32();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.I32) {
                                this.CurrentGold = iprot.ReadI32();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Extra fields from the sender are skipped so parsing continues.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("ResponseSubmitEliminationResult");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            // Sent whenever flagged, including a value of 0.
            if (this.__isset.decalDollar) {
              field.Name = "decalDollar";
              field.Type = TType.I32;
              field.ID = 1;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(this.DecalDollar);
              oprot.WriteFieldEnd();
            }
            if (this.__isset.currentDollar) {
              field.Name = "currentDollar";
              field.Type = TType.I32;
              field.ID = 2;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(this.CurrentDollar);
              oprot.WriteFieldEnd();
            }
            if (this.__isset.currentGold) {
              field.Name = "currentGold";
              field.Type = TType.I32;
              field.ID = 3;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(this.CurrentGold);
              oprot.WriteFieldEnd();
            }
            // Read loops until this stop marker.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
    }

    /// <summary>
    /// Unset amounts print as 0, the same as real zeros.
    /// </summary>
    public override string ToString() {
            System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseSubmitEliminationResult(");
            __sb.Append("DecalDollar: ");
            __sb.Append(this.DecalDollar);
            __sb.Append(",CurrentDollar: ");
            __sb.Append(this.CurrentDollar);
            __sb.Append(",CurrentGold: ");
            __sb.Append(this.CurrentGold);
            __sb.Append(")");
            return __sb.ToString();
    }
  }

}
