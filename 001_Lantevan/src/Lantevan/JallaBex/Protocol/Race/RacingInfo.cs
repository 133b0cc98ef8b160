/*
 * Holds one race's settings as a Thrift struct of 25 numbered fields that can be written to, and
 * read back from, a TProtocol. Each property setter raises the matching flag in the public __isset
 * struct. Write emits a field only when its flag is set and, for strings and collections, only
 * when the value is also non-null, so untouched fields are left out of the output. Read walks
 * incoming fields by numeric ID until the stop marker and assigns them through those same setters,
 * so after a read the flags mark exactly the fields that arrived with the expected type. Field IDs
 * and wire types must agree between Read and Write for a round trip to hold, and RacingTierDetail
 * values inside the tier map are handled by their own Read and Write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lantevan.Jallabex.Protocol.Race
{
  /// <summary>
  /// 竞赛信息
  /// </summary>
  [Serializable]
  public class RacingInfo : TBase
  {
    /// <summary>
    /// Backing fields for the properties below; assigning one directly instead of through its
    /// property leaves the __isset flag false, so Write would silently omit the value.
    /// </summary>
    private int _racingInfoID;
    private RacingType _type;
    private string _title;
    private string _description;
    private string _startTime;
    private string _lastTime;
    private int _secondsPerRound;
    private int _secondsMaintains;
    private int _bodyExpense;
    private bool _visible;
    private bool _useN;
    private RacingLen _raceLen;
    private Lantevan.JallaBex.Protocol.Common.AwardType _awardType;
    private double _awardFactor;
    private bool _hasOperation;
    /// <summary>
    /// Outer map keyed by a byte, each value an inner int-to-int map; Read and Write handle it as a
    /// map whose values are themselves maps, with one inner header per outer key.
    /// </summary>
    private Dictionary<byte, Dictionary<int, int>> _rankAward;
    private Dictionary<byte, Dictionary<int, int>> _gloryAward;
    private List<int> _carLimit;
    /// <summary>
    /// Field named like the Thrift map type; because the public property is also called TMap, Read
    /// and Write spell the protocol type out as Thrift.Protocol.TMap.
    /// </summary>
    private Dictionary<byte, RacingTierDetail> _tMap;
    private short _lockLevel;
    private double _coordinateX;
    private double _coordinateY;
    private int _coordinateID;
    private bool _guidDefined;
    /// <summary>
    /// Being a set, this collection drops repeated strings, so Read can end with fewer entries than
    /// the count in the incoming set header.
    /// </summary>
    private THashSet<string> _guidSet;
    
    /// <summary>
    /// One presence flag per field, all false by default; Write checks them to decide which fields
    /// go on the wire, so a flag can differ from whether the value looks "empty".
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool racingInfoID;
      public bool type;
      public bool title;
      public bool description;
      public bool startTime;
      public bool lastTime;
      public bool secondsPerRound;
      public bool secondsMaintains;
      public bool bodyExpense;
      public bool visible;
      public bool useN;
      public bool raceLen;
      public bool awardType;
      public bool awardFactor;
      public bool hasOperation;
      public bool rankAward;
      public bool gloryAward;
      public bool carLimit;
      public bool tMap;
      public bool lockLevel;
      public bool coordinateX;
      public bool coordinateY;
      public bool coordinateID;
      public bool guidDefined;
      public bool guidSet;
    }

    /// <summary>
    /// Leaves every value at its default and every flag false; calling Write on a fresh instance
    /// emits only the field stop and struct end.
    /// </summary>
    public RacingInfo() {
    }

    /// <summary>
    /// Every setter here marks its flag before storing the value, so assigning a default such as 0
    /// or false still counts as set: Visible = false, for example, makes Write emit field 10 with
    /// false.
    /// </summary>
    public int RacingInfoID {
      get {
        return _racingInfoID;
      }
      set {
        // The flag is never cleared by any setter; once a field has been assigned it stays marked
        // until __isset is changed by hand.
        __isset.racingInfoID = true;
        this._racingInfoID = value;
      }
    }

    public RacingType Type {
      get {
        return _type;
      }
      set {
        __isset.type = true;
        this._type = value;
      }
    }

    /// <summary>
    /// 竞赛标题
    /// </summary>
    public string Title {
      get {
        return _title;
      }
      set {
        __isset.title = true;
        this._title = value;
      }
    }

    /// <summary>
    /// 竞赛描述
    /// </summary>
    public string Description {
      get {
        return _description;
      }
      set {
        __isset.description = true;
        this._description = value;
      }
    }

    /// <summary>
    /// 开始时间
    /// 格式为：yyyy-mm-dd hh:mi:ss
    /// </summary>
    public string StartTime {
      get {
        return _startTime;
      }
      set {
        __isset.startTime = true;
        this._startTime = value;
      }
    }

    /// <summary>
    /// 竞赛冷启时间
    /// </summary>
    public string LastTime {
      get {
        return _lastTime;
      }
      set {
        __isset.lastTime = true;
        this._lastTime = value;
      }
    }

    /// <summary>
    /// 每盘多少秒
    /// </summary>
    public int SecondsPerRound {
      get {
        return _secondsPerRound;
      }
      set {
        __isset.secondsPerRound = true;
        this._secondsPerRound = value;
      }
    }

    /// <summary>
    /// 竞赛之间间隔
    /// </summary>
    public int SecondsMaintains {
      get {
        return _secondsMaintains;
      }
      set {
        __isset.secondsMaintains = true;
        this._secondsMaintains = value;
      }
    }

    /// <summary>
    /// 参与竞赛耗费体力值
    /// </summary>
    public int BodyExpense {
      get {
        return _bodyExpense;
      }
      set {
        __isset.bodyExpense = true;
        this._bodyExpense = value;
      }
    }

    /// <summary>
    /// 是否显示
    /// </summary>
    public bool Visible {
      get {
        return _visible;
      }
      set {
        __isset.visible = true;
        this._visible = value;
      }
    }

    /// <summary>
    /// 自己的N记录比前一盘多（停车类竞速专用）
    /// </summary>
    public bool UseN {
      get {
        return _useN;
      }
      set {
        __isset.useN = true;
        this._useN = value;
      }
    }

    /// <summary>
    /// 竞赛专用_竞赛长度
    /// </summary>
    public RacingLen RaceLen {
      get {
        return _raceLen;
      }
      set {
        __isset.raceLen = true;
        this._raceLen = value;
      }
    }

    /// <summary>
    /// 奖励类型：金币/游戏币
    /// </summary>
    public Lantevan.JallaBex.Protocol.Common.AwardType AwardType {
      get {
        return _awardType;
      }
      set {
        __isset.awardType = true;
        this._awardType = value;
      }
    }

    /// <summary>
    /// 奖励系数
    /// </summary>
    public double AwardFactor {
      get {
        return _awardFactor;
      }
      set {
        __isset.awardFactor = true;
        this._awardFactor = value;
      }
    }

    /// <summary>
    /// 是否有操作环节
    /// </summary>
    public bool HasOperation {
      get {
        return _hasOperation;
      }
      set {
        __isset.hasOperation = true;
        this._hasOperation = value;
      }
    }

    /// <summary>
    /// 竞赛专用_rank奖励
    /// </summary>
    public Dictionary<byte, Dictionary<int, int>> RankAward {
      get {
        return _rankAward;
      }
      // Assigning null still sets the flag, but Write also requires a non-null value for
      // collection fields, so a null map is omitted rather than written as empty.
      set {
        __isset.rankAward = true;
        this._rankAward = value;
      }
    }

    /// <summary>
    /// 竞赛专用_荣誉奖励
    /// </summary>
    public Dictionary<byte, Dictionary<int, int>> GloryAward {
      get {
        return _gloryAward;
      }
      set {
        __isset.gloryAward = true;
        this._gloryAward = value;
      }
    }

    /// <summary>
    /// 竞赛专用_可参与的车辆
    /// </summary>
    public List<int> CarLimit {
      get {
        return _carLimit;
      }
      set {
        __isset.carLimit = true;
        this._carLimit = value;
      }
    }

    /// <summary>
    /// 竞赛专用_竞赛分段内容
    /// </summary>
    public Dictionary<byte, RacingTierDetail> TMap {
      get {
        return _tMap;
      }
      set {
        __isset.tMap = true;
        this._tMap = value;
      }
    }

    /// <summary>
    /// 竞赛专用_开启竞赛需要关卡级别
    /// </summary>
    public short LockLevel {
      get {
        return _lockLevel;
      }
      set {
        __isset.lockLevel = true;
        this._lockLevel = value;
      }
    }

    /// <summary>
    /// 竞赛专用_场景坐标X
    /// </summary>
    public double CoordinateX {
      get {
        return _coordinateX;
      }
      set {
        __isset.coordinateX = true;
        this._coordinateX = value;
      }
    }

    /// <summary>
    /// 竞赛专用_场景坐标Y
    /// </summary>
    public double CoordinateY {
      get {
        return _coordinateY;
      }
      set {
        __isset.coordinateY = true;
        this._coordinateY = value;
      }
    }

    /// <summary>
    /// 竞赛专用_场景ID
    /// </summary>
    public int CoordinateID {
      get {
        return _coordinateID;
      }
      set {
        __isset.coordinateID = true;
        this._coordinateID = value;
      }
    }

    /// <summary>
    /// 竞赛专用_是否启动guid验证
    /// </summary>
    public bool GuidDefined {
      get {
        return _guidDefined;
      }
      set {
        __isset.guidDefined = true;
        this._guidDefined = value;
      }
    }

    /// <summary>
    /// 竞赛专用_禁止guid参与比赛
    /// </summary>
    public THashSet<string> GuidSet {
      get {
        return _guidSet;
      }
      set {
        __isset.guidSet = true;
        this._guidSet = value;
      }
    }


    /// <summary>
    /// Public so callers can inspect or reset presence; clearing a flag by hand makes Write skip
    /// that field even though its value is still held.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Fills this object from the protocol field by field; it never resets first, so fields absent
    /// from the input keep their earlier values and flags, and reading into a reused instance
    /// merges rather than replaces.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Each iteration handles one field header; the loop ends only on the stop marker that
        // Write emits last, so a stream without it keeps reading.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatch uses only the numeric ID; field names carried in the header are ignored, so
        // renaming a field is harmless while changing an ID breaks compatibility.
        switch (field.ID)
        {
          case 1:
            // A field whose ID matches but whose wire type differs is skipped whole, leaving the
            // property and its flag untouched rather than failing the read.
            if (field.Type == TType.I32) {
              RacingInfoID = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // Casting an int to an enum never validates it in C#, so a number outside
              // RacingType's declared members is stored as-is and written back unchanged.
              Type = (RacingType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Title = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Description = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              StartTime = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              LastTime = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              SecondsPerRound = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              SecondsMaintains = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              BodyExpense = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Bool) {
              Visible = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Bool) {
              UseN = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              RaceLen = (RacingLen)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              AwardType = (Lantevan.JallaBex.Protocol.Common.AwardType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Double) {
              AwardFactor = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Bool) {
              HasOperation = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            // A map field replaces any previous dictionary with a fresh one, so entries from an
            // earlier read or assignment do not survive.
            if (field.Type == TType.Map) {
              {
                RankAward = new Dictionary<byte, Dictionary<int, int>>();
                // The header carries the entry count; the loop reads exactly that many key-value
                // pairs, so a count of zero yields an empty but non-null dictionary.
                Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
                for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                {
                  byte _key2;
                  Dictionary<int, int> _val3;
                  // Each outer entry is a byte key followed directly by a complete inner map with
                  // its own header and end marker.
                  _key2 = iprot.ReadByte();
                  {
                    _val3 = new Dictionary<int, int>();
                    Thrift.Protocol.TMap _map4 = iprot.ReadMapBegin();
                    for( int _i5 = 0; _i5 < _map4.Count; ++_i5)
                    {
                      int _key6;
                      int _val7;
                      _key6 = iprot.ReadI32();
                      _val7 = iprot.ReadI32();
                      // Indexer assignment means a repeated inner key overwrites the earlier
                      // value: pairs (5,10) then (5,20) leave 5 mapped to 20.
                      _val3[_key6] = _val7;
                    }
                    iprot.ReadMapEnd();
                  }
                  // The same overwrite rule applies to repeated outer byte keys, the later inner
                  // map replacing the earlier one.
                  RankAward[_key2] = _val3;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Map) {
              {
                // Same nested layout and overwrite behaviour as the map in field 16, only stored
                // into GloryAward.
                GloryAward = new Dictionary<byte, Dictionary<int, int>>();
                Thrift.Protocol.TMap _map8 = iprot.ReadMapBegin();
                for( int _i9 = 0; _i9 < _map8.Count; ++_i9)
                {
                  byte _key10;
                  Dictionary<int, int> _val11;
                  _key10 = iprot.ReadByte();
                  {
                    _val11 = new Dictionary<int, int>();
                    Thrift.Protocol.TMap _map12 = iprot.ReadMapBegin();
                    for( int _i13 = 0; _i13 < _map12.Count; ++_i13)
                    {
                      int _key14;
                      int _val15;
                      _key14 = iprot.ReadI32();
                      _val15 = iprot.ReadI32();
                      _val11[_key14] = _val15;
                    }
                    iprot.ReadMapEnd();
                  }
                  GloryAward[_key10] = _val11;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.List) {
              {
                // The list keeps wire order and duplicates, unlike the set in field 25.
                CarLimit = new List<int>();
                TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  int _elem18 = 0;
                  _elem18 = iprot.ReadI32();
                  CarLimit.Add(_elem18);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Map) {
              {
                // TMap here is the property, so the assignment sets the tMap flag; the protocol
                // map header below needs the full Thrift.Protocol.TMap name.
                TMap = new Dictionary<byte, RacingTierDetail>();
                Thrift.Protocol.TMap _map19 = iprot.ReadMapBegin();
                for( int _i20 = 0; _i20 < _map19.Count; ++_i20)
                {
                  byte _key21;
                  RacingTierDetail _val22;
                  _key21 = iprot.ReadByte();
                  // Each value is a whole nested struct; its own Read consumes everything up to
                  // that struct's end before the next byte key is read.
                  _val22 = new RacingTierDetail();
                  _val22.Read(iprot);
                  TMap[_key21] = _val22;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I16) {
              // Read as a 16-bit value to match Write, which emits LockLevel with WriteI16; the
              // wire type checked above must stay I16 on both sides.
              LockLevel = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.Double) {
              CoordinateX = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.Double) {
              CoordinateY = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.I32) {
              CoordinateID = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.Bool) {
              GuidDefined = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.Set) {
              {
                // Strings are added one by one; adding a string already present does not grow the
                // set, which is why the count can shrink.
                GuidSet = new THashSet<string>();
                TSet _set23 = iprot.ReadSetBegin();
                for( int _i24 = 0; _i24 < _set23.Count; ++_i24)
                {
                  string _elem25 = null;
                  _elem25 = iprot.ReadString();
                  GuidSet.Add(_elem25);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, letting input that carries extra fields still parse, with
          // those fields discarded.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, including skipped ones, to keep the protocol's field framing
        // balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits the set fields in ascending ID order between struct begin and a closing field stop;
    /// the order is kept for readability, as Read accepts fields in any order.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RacingInfo");
      oprot.WriteStructBegin(struc);
      // One TField is reused and overwritten for each field, so name, type and ID must all be
      // assigned before every WriteFieldBegin.
      TField field = new TField();
      // Value-type fields need only their flag, since they cannot be null.
      if (__isset.racingInfoID) {
        field.Name = "racingInfoID";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RacingInfoID);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      // Reference-type fields need both a non-null value and a set flag; setting Title to null
      // marks it present yet it is still left out.
      if (Title != null && __isset.title) {
        field.Name = "title";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Title);
        oprot.WriteFieldEnd();
      }
      if (Description != null && __isset.description) {
        field.Name = "description";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Description);
        oprot.WriteFieldEnd();
      }
      if (StartTime != null && __isset.startTime) {
        field.Name = "startTime";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StartTime);
        oprot.WriteFieldEnd();
      }
      if (LastTime != null && __isset.lastTime) {
        field.Name = "lastTime";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LastTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.secondsPerRound) {
        field.Name = "secondsPerRound";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SecondsPerRound);
        oprot.WriteFieldEnd();
      }
      if (__isset.secondsMaintains) {
        field.Name = "secondsMaintains";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SecondsMaintains);
        oprot.WriteFieldEnd();
      }
      if (__isset.bodyExpense) {
        field.Name = "bodyExpense";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BodyExpense);
        oprot.WriteFieldEnd();
      }
      if (__isset.visible) {
        field.Name = "visible";
        field.Type = TType.Bool;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Visible);
        oprot.WriteFieldEnd();
      }
      if (__isset.useN) {
        field.Name = "useN";
        field.Type = TType.Bool;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(UseN);
        oprot.WriteFieldEnd();
      }
      if (__isset.raceLen) {
        field.Name = "raceLen";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)RaceLen);
        oprot.WriteFieldEnd();
      }
      if (__isset.awardType) {
        field.Name = "awardType";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)AwardType);
        oprot.WriteFieldEnd();
      }
      if (__isset.awardFactor) {
        field.Name = "awardFactor";
        field.Type = TType.Double;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(AwardFactor);
        oprot.WriteFieldEnd();
      }
      if (__isset.hasOperation) {
        field.Name = "hasOperation";
        field.Type = TType.Bool;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasOperation);
        oprot.WriteFieldEnd();
      }
      if (RankAward != null && __isset.rankAward) {
        field.Name = "rankAward";
        field.Type = TType.Map;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          // The header declares byte keys, map values and the outer count; that count must equal
          // the entries written or Read on the other side misaligns.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(TType.Byte, TType.Map, RankAward.Count));
          // Keys are visited in the dictionary's enumeration order, not sorted; Read rebuilds by
          // key, so order does not matter to it.
          foreach (byte _iter26 in RankAward.Keys)
          {
            oprot.WriteByte(_iter26);
            {
              // Each inner map gets its own header with its own count, mirroring the nested
              // ReadMapBegin in Read.
              oprot.WriteMapBegin(new Thrift.Protocol.TMap(TType.I32, TType.I32, RankAward[_iter26].Count));
              foreach (int _iter27 in RankAward[_iter26].Keys)
              {
                oprot.WriteI32(_iter27);
                oprot.WriteI32(RankAward[_iter26][_iter27]);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GloryAward != null && __isset.gloryAward) {
        field.Name = "gloryAward";
        field.Type = TType.Map;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(TType.Byte, TType.Map, GloryAward.Count));
          foreach (byte _iter28 in GloryAward.Keys)
          {
            oprot.WriteByte(_iter28);
            {
              oprot.WriteMapBegin(new Thrift.Protocol.TMap(TType.I32, TType.I32, GloryAward[_iter28].Count));
              foreach (int _iter29 in GloryAward[_iter28].Keys)
              {
                oprot.WriteI32(_iter29);
                oprot.WriteI32(GloryAward[_iter28][_iter29]);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CarLimit != null && __isset.carLimit) {
        field.Name = "carLimit";
        field.Type = TType.List;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          // List header gives the element type and count, then each int follows in list order.
          oprot.WriteListBegin(new TList(TType.I32, CarLimit.Count));
          foreach (int _iter30 in CarLimit)
          {
            oprot.WriteI32(_iter30);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TMap != null && __isset.tMap) {
        field.Name = "tMap";
        field.Type = TType.Map;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          // Values are declared as structs; each RacingTierDetail serializes itself right after
          // its byte key.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(TType.Byte, TType.Struct, TMap.Count));
          foreach (byte _iter31 in TMap.Keys)
          {
            oprot.WriteByte(_iter31);
            TMap[_iter31].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.lockLevel) {
        field.Name = "lockLevel";
        field.Type = TType.I16;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(LockLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.coordinateX) {
        field.Name = "coordinateX";
        field.Type = TType.Double;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(CoordinateX);
        oprot.WriteFieldEnd();
      }
      if (__isset.coordinateY) {
        field.Name = "coordinateY";
        field.Type = TType.Double;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(CoordinateY);
        oprot.WriteFieldEnd();
      }
      if (__isset.coordinateID) {
        field.Name = "coordinateID";
        field.Type = TType.I32;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CoordinateID);
        oprot.WriteFieldEnd();
      }
      if (__isset.guidDefined) {
        field.Name = "guidDefined";
        field.Type = TType.Bool;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(GuidDefined);
        oprot.WriteFieldEnd();
      }
      if (GuidSet != null && __isset.guidSet) {
        field.Name = "guidSet";
        field.Type = TType.Set;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        {
          // Elements are written in the set's enumeration order with a string element type and the
          // set's current count.
          oprot.WriteSetBegin(new TSet(TType.String, GuidSet.Count));
          foreach (string _iter32 in GuidSet)
          {
            oprot.WriteString(_iter32);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the field loop in Read; leaving it out would leave a reader
      // consuming past the struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every field whether or not its flag is set, so unset values show their defaults; the
    /// dictionaries and list are appended through their own ToString, which prints the type name
    /// rather than contents, and null values add nothing.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RacingInfo(");
      __sb.Append("RacingInfoID: ");
      __sb.Append(RacingInfoID);
      __sb.Append(",Type: ");
      __sb.Append(Type);
      __sb.Append(",Title: ");
      __sb.Append(Title);
      __sb.Append(",Description: ");
      __sb.Append(Description);
      __sb.Append(",StartTime: ");
      __sb.Append(StartTime);
      __sb.Append(",LastTime: ");
      __sb.Append(LastTime);
      __sb.Append(",SecondsPerRound: ");
      __sb.Append(SecondsPerRound);
      __sb.Append(",SecondsMaintains: ");
      __sb.Append(SecondsMaintains);
      __sb.Append(",BodyExpense: ");
      __sb.Append(BodyExpense);
      __sb.Append(",Visible: ");
      __sb.Append(Visible);
      __sb.Append(",UseN: ");
      __sb.Append(UseN);
      __sb.Append(",RaceLen: ");
      __sb.Append(RaceLen);
      __sb.Append(",AwardType: ");
      __sb.Append(AwardType);
      __sb.Append(",AwardFactor: ");
      __sb.Append(AwardFactor);
      __sb.Append(",HasOperation: ");
      __sb.Append(HasOperation);
      __sb.Append(",RankAward: ");
      __sb.Append(RankAward);
      __sb.Append(",GloryAward: ");
      __sb.Append(GloryAward);
      __sb.Append(",CarLimit: ");
      __sb.Append(CarLimit);
      __sb.Append(",TMap: ");
      __sb.Append(TMap);
      __sb.Append(",LockLevel: ");
      __sb.Append(LockLevel);
      __sb.Append(",CoordinateX: ");
      __sb.Append(CoordinateX);
      __sb.Append(",CoordinateY: ");
      __sb.Append(CoordinateY);
      __sb.Append(",CoordinateID: ");
      __sb.Append(CoordinateID);
      __sb.Append(",GuidDefined: ");
      __sb.Append(GuidDefined);
      __sb.Append(",GuidSet: ");
      __sb.Append(GuidSet);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
