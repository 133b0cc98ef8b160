/*
 * Carries the submit-elimination-result response: nine optional numeric fields covering dollar and
 * gold figures, a 64-bit close time, an LV value, tokens, an increased-currency amount, a rank and
 * a new rank score. With no reference types, presence depends only on the __isset flags set by
 * each setter. Write emits flagged fields in ID order 1 to 9, and Read restores them by ID until
 * the stop marker. The properties for IDs 7 to 9 have lower-case names, and Read and Write use
 * them under those names.
 */
using System;
using Thrift.Protocol;

namespace Lantevan.Jallabex.Protocol.RaceElimination
{
  [Serializable]
  public class ResponseSubmitEliminationResult : TBase
  {
    /// <summary>
    /// Field IDs follow declaration order, from 1 for _decalDollar through 9 for _newRankScore.
    /// </summary>
    private int _decalDollar;
    private int _currentDollar;
    private int _currentGold;
    /// <summary>
    /// The only 64-bit field; it travels as I64, and Read accepts only that type at ID 4.
    /// </summary>
    private long _closeTime;
    private int _lV;
    private int _tokens;
    private int _increasedCurrency;
    private int _rank;
    private int _newRankScore;

    /// <summary>
    /// With no reference-type fields, each flag alone decides whether its field is written.
    /// </summary>
    public Isset __isset;

    [Serializable]
    public struct Isset {
      public bool decalDollar;
      public bool currentDollar;
      public bool currentGold;
      public bool closeTime;
      public bool lV;
      public bool tokens;
      public bool increasedCurrency;
      public bool rank;
      public bool newRankScore;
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

    public long CloseTime
    {
      get
      {
        return _closeTime;
      }
      set
      {
        this.__isset.closeTime = true;
        this._closeTime = value;
      }
    }

    public int LV
    {
      get
      {
        return _lV;
      }
      set
      {
        this.__isset.lV = true;
        this._lV = value;
      }
    }

    public int Tokens
    {
      get
      {
        return _tokens;
      }
      set
      {
        this.__isset.tokens = true;
        this._tokens = value;
      }
    }

    /// <summary>
    /// The wire name for this field is the string given in Write, which here matches the property
    /// name.
    /// </summary>
    public int increasedCurrency
    {
      get
      {
        return _increasedCurrency;
      }
      set
      {
        this.__isset.increasedCurrency = true;
        this._increasedCurrency = value;
      }
    }

    public int rank
    {
      get
      {
        return _rank;
      }
      set
      {
        this.__isset.rank = true;
        this._rank = value;
      }
    }

    public int newRankScore
    {
      get
      {
        return _newRankScore;
      }
      set
      {
        this.__isset.newRankScore = true;
        this._newRankScore = value;
      }
    }

    /// <summary>
    /// Dispatches on ID with a type check in each case, and mismatched or unknown fields are
    /// skipped. Fields not in the stream keep their previous values and flags.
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
                    case 4:
                      // An I32 arriving at ID 4 fails this check and is skipped, so CloseTime
                      // stays unset rather than being widened.
                      if (field.Type == TType.I64) {
                        CloseTime = iprot.ReadI64();
                      } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                      }
                      break;
                    case 5:
                      if (field.Type == TType.I32) {
                        // Assigned through the LV property, which flags field 5.
                        LV = iprot.ReadI32();
                      } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                      }
                      break;
                    case 6:
                      if (field.Type == TType.I32) {
                        Tokens = iprot.ReadI32();
                      } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                      }
                      break;
                    case 7:
                      if (field.Type == TType.I32) {
                        increasedCurrency = iprot.ReadI32();
                      } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                      }
                      break;
                    case 8:
                      if (field.Type == TType.I32) {
                        rank = iprot.ReadI32();
                      } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                      }
                      break;
                    case 9:
                      if (field.Type == TType.I32) {
                        newRankScore = iprot.ReadI32();
                      } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                      }
                      break;
                    // Covers IDs outside 1 to 9.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
    }

    /// <summary>
    /// Nine flag-guarded blocks in ascending ID order, each reassigning the shared field
    /// descriptor, then the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("ResponseSubmitEliminationResult");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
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
            // The I64 header type pairs with WriteI64, so the two must change together.
            if (__isset.closeTime) {
              field.Name = "closeTime";
              field.Type = TType.I64;
              field.ID = 4;
              oprot.WriteFieldBegin(field);
              oprot.WriteI64(CloseTime);
              oprot.WriteFieldEnd();
            }
            if (__isset.lV) {
              // The wire descriptor name is lV, matching the backing-field spelling.
              field.Name = "lV";
              field.Type = TType.I32;
              field.ID = 5;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(LV);
              oprot.WriteFieldEnd();
            }
            if (__isset.tokens) {
              field.Name = "tokens";
              field.Type = TType.I32;
              field.ID = 6;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(Tokens);
              oprot.WriteFieldEnd();
            }
            if (__isset.increasedCurrency) {
              field.Name = "increasedCurrency";
              field.Type = TType.I32;
              field.ID = 7;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(increasedCurrency);
              oprot.WriteFieldEnd();
            }
            if (__isset.rank) {
              field.Name = "rank";
              field.Type = TType.I32;
              field.ID = 8;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(rank);
              oprot.WriteFieldEnd();
            }
            // A newRankScore of 0 assigned explicitly is sent; if never assigned it is omitted,
            // and the peer sees no field 9 at all.
            if (__isset.newRankScore) {
              field.Name = "newRankScore";
              field.Type = TType.I32;
              field.ID = 9;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(newRankScore);
              oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
    }

    /// <summary>
    /// Formats DecalDollar, CurrentDollar and CurrentGold from their stored values, ignoring the
    /// flags.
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
