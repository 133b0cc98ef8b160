/*
 * Carries the response to collecting a racing award, with ten optional fields: a racing
 * identifier, a rank, a nested Award struct, gold and dollar balances, glory figures, a nested
 * CarInfo and a heart count. Setters record presence in __isset. Write emits each flagged field in
 * ID order 1 to 10 and also requires a non-null value for the string and the two nested structs.
 * Read fills fields by ID until the stop marker. The nested structs are read and written by
 * passing the same protocol to their own Read and Write, so their fields are framed inside this
 * struct's field.
 */
using System;
using Thrift.Protocol;

namespace Lantevan.Jallabex.Protocol.RaceElimination
{
  [Serializable]
  public class ResponseCollectRacingAward : TBase
  {
    private string _racingUuid;
    private int _rank;
    /// <summary>
    /// Nested struct that stays null until it is assigned or until Read meets field 3 with the
    /// Struct type.
    /// </summary>
    private global::Lantevan.Jallabex.Protocol.GameData.Award _award;
    private int _currentGold;
    private int _currentDollar;
    private int _glory;
    /// <summary>
    /// A short, so it travels with the I16 wire type rather than I32 like its neighbours. Changing
    /// its C# type means changing the Read type check, ReadI16 and WriteI16 together.
    /// </summary>
    private short _gloryLevel;
    private int _nextLevelGlory;
    /// <summary>
    /// These last two fields and their properties keep the names m_car and m_heart, and Write uses
    /// those same strings as wire names.
    /// </summary>
    private Lantevan.Jallabex.Protocol.RaceBasic.CarInfo _m_car;
    private int _m_heart;

    /// <summary>
    /// Public flags; clearing one removes that field from the next Write without changing the
    /// stored value.
    /// </summary>
    public Isset __isset;

    [Serializable]
    public struct Isset {
      public bool racingUuid;
      public bool rank;
      public bool award;
      public bool currentGold;
      public bool currentDollar;
      public bool glory;
      public bool gloryLevel;
      public bool nextLevelGlory;
      public bool m_car;
      public bool m_heart;
    }

    public ResponseCollectRacingAward()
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

    public int Rank
    {
      get
      {
        return this._rank;
      }
      set
      {
        this.__isset.rank = true;
        this._rank = value;
      }
    }

    public global::Lantevan.Jallabex.Protocol.GameData.Award Award
    {
      get
      {
        return this._award;
      }
      set
      {
        this.__isset.award = true;
        this._award = value;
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

    public int Glory
    {
      get
      {
        return this._glory;
      }
      set
      {
        this.__isset.glory = true;
        this._glory = value;
      }
    }

    public short GloryLevel
    {
      get
      {
        return this._gloryLevel;
      }
      set
      {
        this.__isset.gloryLevel = true;
        this._gloryLevel = value;
      }
    }

    public int NextLevelGlory
    {
      get
      {
        return this._nextLevelGlory;
      }
      set
      {
        this.__isset.nextLevelGlory = true;
        this._nextLevelGlory = value;
      }
    }

    /// <summary>
    /// Uses the backing field directly, but assignment still flags presence as with the other
    /// properties.
    /// </summary>
    public Lantevan.Jallabex.Protocol.RaceBasic.CarInfo m_car
    {
      get
      {
        return _m_car;
      }
      set
      {
        this.__isset.m_car = true;
        this._m_car = value;
      }
    }

    public int m_heart
    {
      get
      {
        return _m_heart;
      }
      set
      {
        this.__isset.m_heart = true;
        this._m_heart = value;
      }
    }

    /// <summary>
    /// Fields may arrive in any order and may repeat; a repeated struct field replaces the earlier
    /// instance with a newly read one. State from before the call is not cleared, so a reused
    /// object keeps any fields the stream omits.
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
                                this.Rank = iprot.ReadI32();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        // A fresh Award is created and flagged before its own Read runs. If that
                        // inner read throws, this object is left holding a partly filled Award
                        // with its flag set.
                        if (field.Type == TType.Struct) {
                                this.Award = new global::Lantevan.Jallabex.Protocol.GameData.Award();
                                // The nested Read consumes its own fields and stop marker, leaving
                                // the protocol at this field's end for ReadFieldEnd.
                                this.Award.Read(iprot);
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
                    case 5:
                        if (field.Type == TType.I32) {
                                this.CurrentDollar = iprot.ReadI32();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 6:
                        if (field.Type == TType.I32) {
                                this.Glory = iprot.ReadI32();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 7:
                        // Only an I16 field is accepted at ID 7. A glory level sent as I32 would
                        // be skipped, leaving GloryLevel unset.
                        if (field.Type == TType.I16) {
                                this.GloryLevel = iprot.ReadI16();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 8:
                        if (field.Type == TType.I32) {
                                this.NextLevelGlory = iprot.ReadI32();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 9:
                      if (field.Type == TType.Struct) {
                        // Assigned through the m_car property, so the flag is set as with the
                        // other fields.
                        m_car = new Lantevan.Jallabex.Protocol.RaceBasic.CarInfo();
                        m_car.Read(iprot);
                      } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                      }
                      break;
                    case 10:
                      if (field.Type == TType.I32) {
                        m_heart = iprot.ReadI32();
                      } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                      }
                      break;
                    // Any ID outside 1 to 10 is skipped.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes IDs 1 to 10 in ascending order, then the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("ResponseCollectRacingAward");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            if (this.RacingUuid != null && this.__isset.racingUuid) {
              field.Name = "racingUuid";
              field.Type = TType.String;
              field.ID = 1;
              oprot.WriteFieldBegin(field);
              oprot.WriteString(this.RacingUuid);
              oprot.WriteFieldEnd();
            }
            if (this.__isset.rank) {
              field.Name = "rank";
              field.Type = TType.I32;
              field.ID = 2;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(this.Rank);
              oprot.WriteFieldEnd();
            }
            // Award needs both a non-null reference and its flag. The nested Write frames its own
            // struct begin, fields and stop.
            if (this.Award != null && this.__isset.award) {
              field.Name = "award";
              field.Type = TType.Struct;
              field.ID = 3;
              oprot.WriteFieldBegin(field);
              this.Award.Write(oprot);
              oprot.WriteFieldEnd();
            }
            if (this.__isset.currentGold) {
              field.Name = "currentGold";
              field.Type = TType.I32;
              field.ID = 4;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(this.CurrentGold);
              oprot.WriteFieldEnd();
            }
            if (this.__isset.currentDollar) {
              field.Name = "currentDollar";
              field.Type = TType.I32;
              field.ID = 5;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(this.CurrentDollar);
              oprot.WriteFieldEnd();
            }
            if (this.__isset.glory) {
              field.Name = "glory";
              field.Type = TType.I32;
              field.ID = 6;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(this.Glory);
              oprot.WriteFieldEnd();
            }
            // WriteI16 matches the I16 type announced in the field header. Header type and payload
            // writer must agree, or the reader misparses everything after this field.
            if (this.__isset.gloryLevel) {
              field.Name = "gloryLevel";
              field.Type = TType.I16;
              field.ID = 7;
              oprot.WriteFieldBegin(field);
              oprot.WriteI16(this.GloryLevel);
              oprot.WriteFieldEnd();
            }
            if (this.__isset.nextLevelGlory) {
              field.Name = "nextLevelGlory";
              field.Type = TType.I32;
              field.ID = 8;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(this.NextLevelGlory);
              oprot.WriteFieldEnd();
            }
            // The same null-and-flag rule as Award applies to the nested CarInfo.
            if (m_car != null && __isset.m_car) {
              field.Name = "m_car";
              field.Type = TType.Struct;
              field.ID = 9;
              oprot.WriteFieldBegin(field);
              m_car.Write(oprot);
              oprot.WriteFieldEnd();
            }
            // m_heart is a value type, so only its flag matters; a 0 assigned explicitly is still
            // sent.
            if (__isset.m_heart) {
              field.Name = "m_heart";
              field.Type = TType.I32;
              field.ID = 10;
              oprot.WriteFieldBegin(field);
              oprot.WriteI32(m_heart);
              oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
    }

    /// <summary>
    /// A null Award prints as &lt;null&gt;, while a null RacingUuid prints as nothing.
    /// </summary>
    public override string ToString() {
            System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseCollectRacingAward(");
            __sb.Append("RacingUuid: ");
            __sb.Append(this.RacingUuid);
            __sb.Append(",Rank: ");
            __sb.Append(this.Rank);
            __sb.Append(",Award: ");
            __sb.Append(this.Award== null ? "<null>" : this.Award.ToString());
            __sb.Append(",CurrentGold: ");
            __sb.Append(this.CurrentGold);
            __sb.Append(",CurrentDollar: ");
            __sb.Append(this.CurrentDollar);
            __sb.Append(",Glory: ");
            __sb.Append(this.Glory);
            __sb.Append(",GloryLevel: ");
            __sb.Append(this.GloryLevel);
            __sb.Append(",NextLevelGlory: ");
            __sb.Append(this.NextLevelGlory);
            __sb.Append(")");
            return __sb.ToString();
    }
  }

}
