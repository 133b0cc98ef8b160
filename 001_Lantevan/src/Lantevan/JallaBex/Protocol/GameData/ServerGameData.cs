/*
 * Defines a serializable record of game settings and player values that travels over Thrift,
 * together with the logic to read it from and write it to a TProtocol stream. Each private field
 * has a public property, and a matching flag in the nested Isset struct records whether that field
 * holds a value. Read loops over tagged fields until the stop marker. It places each known ID into
 * its property, so the matching flag is set, and skips anything it does not recognise. Write walks
 * the fields in ID order and emits only those whose flag is set. SpreadData is nested here as
 * field 14, and the same pattern applies to it.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lantevan.Jallabex.Protocol.GameData
{
  /// <summary>
  /// Thrift struct with 26 optional fields numbered 1 to 26. Field presence is tracked by __isset
  /// rather than inferred from the value, so a zero or empty value can still be sent deliberately.
  /// </summary>
  [Serializable]
  public class ServerGameData : TBase
  {
    /// <summary>
    /// Backing fields start at the language defaults, zero for numbers and null for references.
    /// They change only through the properties below, which Read also uses.
    /// </summary>
    private PvpDollorData _pvpDollor;
    private short _trainingNPCCountTotal;
    private Dictionary<int, int> _gloryLevel;
    private Dictionary<int, int> _expLevel;
    private List<UpgradeMaster> _upgradeMaster;
    private List<ToolInfo> _toolList;
    private int _buyPowerCost;
    private List<int> _lockLevelList;
    private int _createGuildCost;
    private int _customAvatarCost;
    private int _plateCost;
    private List<Award> _dailyAward;
    private List<VipToolInfo> _vipToolList;
    private SpreadData _spreadData;
    private int _dailyAwardLastDayGlory;
    private short _challengeWorldUnlockLevel;
    private byte _vunglePercent;
    private double _timeGoldRatio;
    private double _rankAwardPercent;
    private int _sequence_sign_in;
    private int _total_sign_in_count;
    private int _credits;
    private EnergyInfo _energy_info;
    private int _discount;
    private double _cash;
    private double _gold;

    /// <summary>
    /// Public presence flags that Write consults. They can be changed directly without touching the
    /// value, which includes or drops a field on the next Write.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// One flag per field, named after it. Every flag is false after construction, because bool
    /// defaults to false.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool pvpDollor;
      public bool trainingNPCCountTotal;
      public bool gloryLevel;
      public bool expLevel;
      public bool upgradeMaster;
      public bool toolList;
      public bool buyPowerCost;
      public bool lockLevelList;
      public bool createGuildCost;
      public bool customAvatarCost;
      public bool plateCost;
      public bool dailyAward;
      public bool vipToolList;
      public bool spreadData;
      public bool dailyAwardLastDayGlory;
      public bool challengeWorldUnlockLevel;
      public bool vunglePercent;
      public bool timeGoldRatio;
      public bool rankAwardPercent;
      public bool sequence_sign_in;
      public bool total_sign_in_count;
      public bool credits;
      public bool energy_info;
      public bool discount;
      public bool cash;
      public bool gold;
    }

    /// <summary>
    /// Leaves every field unset. Calling Write on a fresh instance emits only the struct begin, the
    /// stop marker and the struct end.
    /// </summary>
    public ServerGameData()
    {
    }

    /// <summary>
    /// The setter marks the field present before storing. Assigning null still sets the flag, but
    /// Write also checks for null, so a null struct is not emitted.
    /// </summary>
    public PvpDollorData PvpDollor
    {
      get
      {
        return _pvpDollor;
      }
      set
      {
        __isset.pvpDollor = true;
        this._pvpDollor = value;
      }
    }

    /// <summary>
    /// For value-typed fields Write checks only the flag. Assigning 0 therefore marks the field
    /// present and sends 0, while a field that was never set is left out.
    /// </summary>
    public short TrainingNPCCountTotal
    {
      get
      {
        return _trainingNPCCountTotal;
      }
      set
      {
        __isset.trainingNPCCountTotal = true;
        this._trainingNPCCountTotal = value;
      }
    }

    /// <summary>
    /// The setter stores the dictionary reference as given. Later changes to that dictionary show
    /// up in the next Write without touching the flag again.
    /// </summary>
    public Dictionary<int, int> GloryLevel
    {
      get
      {
        return _gloryLevel;
      }
      set
      {
        __isset.gloryLevel = true;
        this._gloryLevel = value;
      }
    }

    /// <summary>
    /// Same contract as GloryLevel: the reference is stored as given, and the flag is set even for
    /// null.
    /// </summary>
    public Dictionary<int, int> ExpLevel
    {
      get
      {
        return _expLevel;
      }
      set
      {
        __isset.expLevel = true;
        this._expLevel = value;
      }
    }

    /// <summary>
    /// List of nested structs. Write serializes each element by calling its own Write, so a null
    /// element in the list would be passed to that call.
    /// </summary>
    public List<UpgradeMaster> UpgradeMaster
    {
      get
      {
        return _upgradeMaster;
      }
      set
      {
        __isset.upgradeMaster = true;
        this._upgradeMaster = value;
      }
    }

    public List<ToolInfo> ToolList
    {
      get
      {
        return _toolList;
      }
      set
      {
        __isset.toolList = true;
        this._toolList = value;
      }
    }

    public int BuyPowerCost
    {
      get
      {
        return _buyPowerCost;
      }
      set
      {
        __isset.buyPowerCost = true;
        this._buyPowerCost = value;
      }
    }

    /// <summary>
    /// Plain list of 32-bit integers, written element by element in list order.
    /// </summary>
    public List<int> LockLevelList
    {
      get
      {
        return _lockLevelList;
      }
      set
      {
        __isset.lockLevelList = true;
        this._lockLevelList = value;
      }
    }

    public int CreateGuildCost
    {
      get
      {
        return _createGuildCost;
      }
      set
      {
        __isset.createGuildCost = true;
        this._createGuildCost = value;
      }
    }

    public int CustomAvatarCost
    {
      get
      {
        return _customAvatarCost;
      }
      set
      {
        __isset.customAvatarCost = true;
        this._customAvatarCost = value;
      }
    }

    public int PlateCost
    {
      get
      {
        return _plateCost;
      }
      set
      {
        __isset.plateCost = true;
        this._plateCost = value;
      }
    }

    public List<Award> DailyAward
    {
      get
      {
        return _dailyAward;
      }
      set
      {
        __isset.dailyAward = true;
        this._dailyAward = value;
      }
    }

    public List<VipToolInfo> VipToolList
    {
      get
      {
        return _vipToolList;
      }
      set
      {
        __isset.vipToolList = true;
        this._vipToolList = value;
      }
    }

    public SpreadData SpreadData
    {
      get
      {
        return _spreadData;
      }
      set
      {
        __isset.spreadData = true;
        this._spreadData = value;
      }
    }

    public int DailyAwardLastDayGlory
    {
      get
      {
        return _dailyAwardLastDayGlory;
      }
      set
      {
        __isset.dailyAwardLastDayGlory = true;
        this._dailyAwardLastDayGlory = value;
      }
    }

    public short ChallengeWorldUnlockLevel
    {
      get
      {
        return _challengeWorldUnlockLevel;
      }
      set
      {
        __isset.challengeWorldUnlockLevel = true;
        this._challengeWorldUnlockLevel = value;
      }
    }

    /// <summary>
    /// Stored as an unsigned byte, so values range from 0 to 255. On the wire it is written as the
    /// Thrift Byte type.
    /// </summary>
    public byte VunglePercent
    {
      get
      {
        return _vunglePercent;
      }
      set
      {
        __isset.vunglePercent = true;
        this._vunglePercent = value;
      }
    }

    /// <summary>
    /// Written as a Thrift Double, so the exact floating-point value is transferred without
    /// rounding to another type.
    /// </summary>
    public double TimeGoldRatio
    {
      get
      {
        return _timeGoldRatio;
      }
      set
      {
        __isset.timeGoldRatio = true;
        this._timeGoldRatio = value;
      }
    }

    public double RankAwardPercent
    {
      get
      {
        return _rankAwardPercent;
      }
      set
      {
        __isset.rankAwardPercent = true;
        this._rankAwardPercent = value;
      }
    }

    /// <summary>
    /// Properties from here down use lower-case names but follow the same pattern: the setter marks
    /// the flag, and Write checks it.
    /// </summary>
    public int sequence_sign_in
    {
      get
      {
        return _sequence_sign_in;
      }
      set
      {
        this.__isset.sequence_sign_in = true;
        this._sequence_sign_in = value;
      }
    }

    public int total_sign_in_count
    {
      get
      {
        return _total_sign_in_count;
      }
      set
      {
        this.__isset.total_sign_in_count = true;
        this._total_sign_in_count = value;
      }
    }

    public int credits
    {
      get
      {
        return _credits;
      }
      set
      {
        this.__isset.credits = true;
        this._credits = value;
      }
    }

    /// <summary>
    /// Nested struct. As with the other reference fields, Write requires both the flag and a
    /// non-null value.
    /// </summary>
    public EnergyInfo energy_info
    {
      get
      {
        return _energy_info;
      }
      set
      {
        this.__isset.energy_info = true;
        this._energy_info = value;
      }
    }

    public int discount
    {
      get
      {
        return _discount;
      }
      set
      {
        this.__isset.discount = true;
        this._discount = value;
      }
    }

    public double cash
    {
      get
      {
        return _cash;
      }
      set
      {
        this.__isset.cash = true;
        this._cash = value;
      }
    }

    public double gold
    {
      get
      {
        return _gold;
      }
      set
      {
        this.__isset.gold = true;
        this._gold = value;
      }
    }

    /// <summary>
    /// Reads one struct from the protocol. It loops on ReadFieldBegin until a Stop field,
    /// dispatches on the field ID, and checks the wire type before reading. Every value goes
    /// through its property, so each field that is read becomes flagged. Fields absent from the
    /// input keep whatever value and flag the instance already had, because nothing is reset first.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // Stop marks the end of this struct's fields. Without this check the loop would read past
        // the struct into the caller's data.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A wrong wire type for a known ID is skipped rather than read. This keeps the stream
            // aligned for the next field and leaves the property untouched.
            if (field.Type == TType.Struct) {
              // A fresh instance replaces any earlier value, and then reads its own nested fields
              // up to its own stop marker.
              PvpDollor = new PvpDollorData();
              PvpDollor.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I16) {
              TrainingNPCCountTotal = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Map) {
              {
                // A new dictionary replaces the old one before entries are added. A repeated key
                // in the input overwrites the earlier entry through the indexer, so the last value
                // wins. A count of 0 leaves an empty but flagged dictionary.
                GloryLevel = new Dictionary<int, int>();
                TMap _map150 = iprot.ReadMapBegin();
                // The loop runs exactly the number of times given by the count in the map header.
                // Each pass reads one key and then one value, both I32, in that order.
                for( int _i151 = 0; _i151 < _map150.Count; ++_i151)
                {
                  int _key152 = 0;
                  int _val153 = 0;
                  _key152 = iprot.ReadI32();
                  _val153 = iprot.ReadI32();
                  GloryLevel[_key152] = _val153;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              {
                // Same handling as field 3: a new dictionary, and the last value wins for a
                // repeated key.
                ExpLevel = new Dictionary<int, int>();
                TMap _map154 = iprot.ReadMapBegin();
                for( int _i155 = 0; _i155 < _map154.Count; ++_i155)
                {
                  int _key156 = 0;
                  int _val157 = 0;
                  _key156 = iprot.ReadI32();
                  _val157 = iprot.ReadI32();
                  ExpLevel[_key156] = _val157;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                // The element count comes from the list header. Each element is constructed and
                // then fills itself by reading its own nested struct.
                UpgradeMaster = new List<UpgradeMaster>();
                TList _list158 = iprot.ReadListBegin();
                for( int _i159 = 0; _i159 < _list158.Count; ++_i159)
                {
                  UpgradeMaster _elem160 = new UpgradeMaster();
                  _elem160 = new UpgradeMaster();
                  _elem160.Read(iprot);
                  UpgradeMaster.Add(_elem160);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                ToolList = new List<ToolInfo>();
                TList _list161 = iprot.ReadListBegin();
                for( int _i162 = 0; _i162 < _list161.Count; ++_i162)
                {
                  ToolInfo _elem163 = new ToolInfo();
                  _elem163 = new ToolInfo();
                  _elem163.Read(iprot);
                  ToolList.Add(_elem163);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              BuyPowerCost = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                // Integers are appended in stream order, and duplicates are kept.
                LockLevelList = new List<int>();
                TList _list164 = iprot.ReadListBegin();
                for( int _i165 = 0; _i165 < _list164.Count; ++_i165)
                {
                  int _elem166 = 0;
                  _elem166 = iprot.ReadI32();
                  LockLevelList.Add(_elem166);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              CreateGuildCost = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              CustomAvatarCost = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              PlateCost = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.List) {
              {
                DailyAward = new List<Award>();
                TList _list167 = iprot.ReadListBegin();
                for( int _i168 = 0; _i168 < _list167.Count; ++_i168)
                {
                  Award _elem169 = new Award();
                  _elem169 = new Award();
                  _elem169.Read(iprot);
                  DailyAward.Add(_elem169);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.List) {
              {
                VipToolList = new List<VipToolInfo>();
                TList _list170 = iprot.ReadListBegin();
                for( int _i171 = 0; _i171 < _list170.Count; ++_i171)
                {
                  VipToolInfo _elem172 = new VipToolInfo();
                  _elem172 = new VipToolInfo();
                  _elem172.Read(iprot);
                  VipToolList.Add(_elem172);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              SpreadData = new SpreadData();
              SpreadData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              DailyAwardLastDayGlory = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I16) {
              ChallengeWorldUnlockLevel = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Byte) {
              VunglePercent = iprot.ReadByte();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Double) {
              TimeGoldRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Double) {
              RankAwardPercent = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              sequence_sign_in = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              total_sign_in_count = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.I32) {
              credits = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.Struct) {
              energy_info = new EnergyInfo();
              energy_info.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.I32) {
              discount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.Double) {
              cash = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.Double) {
              gold = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, whatever their type. A payload with extra fields
          // therefore still parses, and the known fields keep their values.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Closes the current field, both after a read and after a skip, before the next
        // ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Serializes in ascending field ID order. A reference-typed field is written only if its flag
    /// is set and its value is non-null. A value-typed field is written whenever its flag is set.
    /// The stop field at the end is what lets Read end its loop.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServerGameData");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every field. Each block overwrites Name, Type and ID before
      // WriteFieldBegin, so no values carry over between fields.
      TField field = new TField();
      if (PvpDollor != null && __isset.pvpDollor) {
        field.Name = "pvpDollor";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        PvpDollor.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.trainingNPCCountTotal) {
        field.Name = "trainingNPCCountTotal";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(TrainingNPCCountTotal);
        oprot.WriteFieldEnd();
      }
      if (GloryLevel != null && __isset.gloryLevel) {
        field.Name = "gloryLevel";
        field.Type = TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The map header declares I32 keys and values and the current Count. Read relies on that
          // count to know how many pairs follow.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, GloryLevel.Count));
          // Entries are written in the dictionary's enumeration order. Read rebuilds the map by
          // key, so the order does not matter to it.
          foreach (int _iter173 in GloryLevel.Keys)
          { 
            oprot.WriteI32(_iter173);
            oprot.WriteI32(GloryLevel[_iter173]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ExpLevel != null && __isset.expLevel) {
        field.Name = "expLevel";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, ExpLevel.Count));
          foreach (int _iter174 in ExpLevel.Keys)
          { 
            oprot.WriteI32(_iter174);
            oprot.WriteI32(ExpLevel[_iter174]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UpgradeMaster != null && __isset.upgradeMaster) {
        field.Name = "upgradeMaster";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The list header declares the element type Struct and the element count, and each
          // element then writes its own fields.
          oprot.WriteListBegin(new TList(TType.Struct, UpgradeMaster.Count));
          foreach (UpgradeMaster _iter175 in UpgradeMaster)
          { 
            _iter175.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ToolList != null && __isset.toolList) {
        field.Name = "toolList";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ToolList.Count));
          foreach (ToolInfo _iter176 in ToolList)
          { 
            _iter176.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.buyPowerCost) {
        field.Name = "buyPowerCost";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BuyPowerCost);
        oprot.WriteFieldEnd();
      }
      if (LockLevelList != null && __isset.lockLevelList) {
        field.Name = "lockLevelList";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          // Header for a list of I32 values with the current count, followed by each integer in
          // list order.
          oprot.WriteListBegin(new TList(TType.I32, LockLevelList.Count));
          foreach (int _iter177 in LockLevelList)
          { 
            oprot.WriteI32(_iter177);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.createGuildCost) {
        field.Name = "createGuildCost";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CreateGuildCost);
        oprot.WriteFieldEnd();
      }
      if (__isset.customAvatarCost) {
        field.Name = "customAvatarCost";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CustomAvatarCost);
        oprot.WriteFieldEnd();
      }
      if (__isset.plateCost) {
        field.Name = "plateCost";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PlateCost);
        oprot.WriteFieldEnd();
      }
      if (DailyAward != null && __isset.dailyAward) {
        field.Name = "dailyAward";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, DailyAward.Count));
          foreach (Award _iter178 in DailyAward)
          { 
            _iter178.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (VipToolList != null && __isset.vipToolList) {
        field.Name = "vipToolList";
        field.Type = TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, VipToolList.Count));
          foreach (VipToolInfo _iter179 in VipToolList)
          { 
            _iter179.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SpreadData != null && __isset.spreadData) {
        field.Name = "spreadData";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        SpreadData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.dailyAwardLastDayGlory) {
        field.Name = "dailyAwardLastDayGlory";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DailyAwardLastDayGlory);
        oprot.WriteFieldEnd();
      }
      if (__isset.challengeWorldUnlockLevel) {
        field.Name = "challengeWorldUnlockLevel";
        field.Type = TType.I16;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(ChallengeWorldUnlockLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.vunglePercent) {
        field.Name = "vunglePercent";
        field.Type = TType.Byte;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(VunglePercent);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeGoldRatio) {
        field.Name = "timeGoldRatio";
        field.Type = TType.Double;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(TimeGoldRatio);
        oprot.WriteFieldEnd();
      }
      if (__isset.rankAwardPercent) {
        field.Name = "rankAwardPercent";
        field.Type = TType.Double;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(RankAwardPercent);
        oprot.WriteFieldEnd();
      }
      if (__isset.sequence_sign_in) {
        field.Name = "sequence_sign_in";
        field.Type = TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(sequence_sign_in);
        oprot.WriteFieldEnd();
      }
      if (__isset.total_sign_in_count) {
        field.Name = "total_sign_in_count";
        field.Type = TType.I32;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(total_sign_in_count);
        oprot.WriteFieldEnd();
      }
      if (__isset.credits) {
        field.Name = "credits";
        field.Type = TType.I32;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(credits);
        oprot.WriteFieldEnd();
      }
      if (energy_info != null && __isset.energy_info) {
        field.Name = "energy_info";
        field.Type = TType.Struct;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        energy_info.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.discount) {
        field.Name = "discount";
        field.Type = TType.I32;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(discount);
        oprot.WriteFieldEnd();
      }
      if (__isset.cash) {
        field.Name = "cash";
        field.Type = TType.Double;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(cash);
        oprot.WriteFieldEnd();
      }
      if (__isset.gold) {
        field.Name = "gold";
        field.Type = TType.Double;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(gold);
        oprot.WriteFieldEnd();
      }
      // Writes the stop field that ends the loop in Read, and then closes the struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a debug string covering fields 1 through 19 in ID order. It ignores the flags, so
    /// unset fields show their default values.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServerGameData(");
      __sb.Append("PvpDollor: ");
      // Nested structs print through their own ToString, and a null one prints as "<null>".
      __sb.Append(PvpDollor== null ? "<null>" : PvpDollor.ToString());
      __sb.Append(",TrainingNPCCountTotal: ");
      __sb.Append(TrainingNPCCountTotal);
      __sb.Append(",GloryLevel: ");
      // Append(object) calls the collection's ToString, which for Dictionary and List gives the
      // type name, not the entries. A null collection appends nothing.
      __sb.Append(GloryLevel);
      __sb.Append(",ExpLevel: ");
      __sb.Append(ExpLevel);
      __sb.Append(",UpgradeMaster: ");
      __sb.Append(UpgradeMaster);
      __sb.Append(",ToolList: ");
      __sb.Append(ToolList);
      __sb.Append(",BuyPowerCost: ");
      __sb.Append(BuyPowerCost);
      __sb.Append(",LockLevelList: ");
      __sb.Append(LockLevelList);
      __sb.Append(",CreateGuildCost: ");
      __sb.Append(CreateGuildCost);
      __sb.Append(",CustomAvatarCost: ");
      __sb.Append(CustomAvatarCost);
      __sb.Append(",PlateCost: ");
      __sb.Append(PlateCost);
      __sb.Append(",DailyAward: ");
      __sb.Append(DailyAward);
      __sb.Append(",VipToolList: ");
      __sb.Append(VipToolList);
      __sb.Append(",SpreadData: ");
      __sb.Append(SpreadData== null ? "<null>" : SpreadData.ToString());
      __sb.Append(",DailyAwardLastDayGlory: ");
      __sb.Append(DailyAwardLastDayGlory);
      __sb.Append(",ChallengeWorldUnlockLevel: ");
      __sb.Append(ChallengeWorldUnlockLevel);
      __sb.Append(",VunglePercent: ");
      __sb.Append(VunglePercent);
      __sb.Append(",TimeGoldRatio: ");
      __sb.Append(TimeGoldRatio);
      __sb.Append(",RankAwardPercent: ");
      __sb.Append(RankAwardPercent);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
