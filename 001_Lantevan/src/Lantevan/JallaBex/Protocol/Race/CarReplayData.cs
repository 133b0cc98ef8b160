/*
 * Holds one car's replay record for a race and converts it to and from the Thrift wire format.
 * Every property setter stores its backing field and raises the matching flag in __isset. Write
 * checks those flags, so only assigned values reach the wire. Read assigns through the same
 * setters, so each value it decodes ends up flagged as set. Reading loops over field headers until
 * the Stop marker and dispatches on the numeric field ID, skipping any ID or wire type it does not
 * expect. Nested operator entries are handled by CarOperator's own Read and Write, and ToString
 * builds a one-line text form of most properties.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
namespace Lantevan.Jallabex.Protocol.Race
{
  /// <summary>
  /// Serializable lets the .NET runtime serializer copy the whole object, including the __isset
  /// flags. This is separate from the Thrift Read/Write path below, which decides presence only
  /// from those flags.
  /// </summary>
  [Serializable]
  public class CarReplayData : TBase
  {

    /// <summary>
    /// One flag per wire field, recording whether that property's setter has run. Value-type fields
    /// such as CarID or Score cannot be null, so zero alone cannot mean absent; the flag carries
    /// that meaning instead. On a new instance every flag is false, so Write emits only the struct
    /// begin, the stop marker and the struct end.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool uuid;
      public bool carID;
      public bool level;
      public bool engineTAdd;
      public bool turboTAdd;
      public bool intakeTAdd;
      public bool gearAdd;
      public bool decalID;
      public bool color;
      public bool startR;
      public bool operators;
      public bool wholeTime;
      public bool perfectShiftCount;
      public bool greatShiftCount;
      public bool goodShiftCount;
      public bool badShiftCount;
      public bool finishedSpeed;
      public bool timeTo60;
      public bool timeTo100;
      public bool score;
      public bool isPerfectStart;
      public bool ownedTools;
      public bool licenseText;
      public bool modelId;
      public bool version;
      public bool dragToHookUpTime;
      public bool launchTime;
      public bool shiftTime;
      public bool reactionTime;
      public bool raceId;
      public bool shiftGrade;
      public bool shiftScore;
      public bool shiftTipCount;
      /// <summary>
      /// Like every flag here, this one becomes true only through the Ext0 setter, or when Read
      /// decodes field 35 with wire type I32.
      /// </summary>
      public bool ext0;
      public bool accelerateSpeed;
      public bool earlyPenalty;
    }

    /// <summary>
    /// Assigning a backing field directly bypasses its flag, so Write will not send that value
    /// unless the property setter was used at some point.
    /// </summary>
    private string _uuid;
    private short _carID;
    /// <summary>
    /// Carried on the wire as a Thrift list whose element type is Byte (field 3).
    /// </summary>
    private List<byte> _level;
    private double _engineTAdd;
    private double _turboTAdd;
    private double _intakeTAdd;
    private double _gearAdd;
    private short _decalID;
    private int _color;
    private int _startR;
    /// <summary>
    /// Each element is a nested struct that reads and writes itself.
    /// </summary>
    private List<CarOperator> _operators;
    private int _wholeTime;
    private byte _perfectShiftCount;
    private byte _greatShiftCount;
    private byte _goodShiftCount;
    private byte _badShiftCount;
    private double _finishedSpeed;
    private double _timeTo60;
    private double _timeTo100;
    private int _score;
    private bool _isPerfectStart;
    /// <summary>
    /// Enum values are carried as I32 numbers inside a Thrift set (field 22).
    /// </summary>
    private THashSet<Lantevan.JallaBex.Protocol.Common.ToolType> _ownedTools;
    private string _licenseText;
    private short _modelId;
    private int _version;
    private double _dragToHookUpTime;
    private double _launchTime;
    private double _shiftTime;
    private int _reactionTime;
    private string _raceId;
    private int _shiftGrade;
    private int _shiftScore;
    private int _shiftTipCount;
    private int _ext0;
    private int _accelerateSpeed;
    private int _earlyPenalty;
    /// <summary>
    /// Public so callers can clear a flag and leave a field out of Write while keeping its value.
    /// Isset is a struct, so the change must go through this field directly, for example
    /// obj.__isset.score = false; changing a local copy has no effect on this object.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// The flag is raised even when value is null. Write still tests for null, so a null Uuid with
    /// its flag set is simply left out.
    /// </summary>
    public string Uuid {
      get {
        return _uuid;
      }
      set {
        __isset.uuid = true;
        this._uuid = value;
      }
    }

    public short CarID {
      get {
        return _carID;
      }
      set {
        __isset.carID = true;
        this._carID = value;
      }
    }

    /// <summary>
    /// The list reference is stored, not copied. Later Add or Remove calls on the caller's list
    /// change what Write sends, and the header count is taken from Count at write time.
    /// </summary>
    public List<byte> Level {
      get {
        return _level;
      }
      set {
        __isset.level = true;
        this._level = value;
      }
    }

    public double EngineTAdd {
      get {
        return _engineTAdd;
      }
      set {
        __isset.engineTAdd = true;
        this._engineTAdd = value;
      }
    }

    public double TurboTAdd {
      get {
        return _turboTAdd;
      }
      set {
        __isset.turboTAdd = true;
        this._turboTAdd = value;
      }
    }

    public double IntakeTAdd {
      get {
        return _intakeTAdd;
      }
      set {
        __isset.intakeTAdd = true;
        this._intakeTAdd = value;
      }
    }

    public double GearAdd {
      get {
        return _gearAdd;
      }
      set {
        __isset.gearAdd = true;
        this._gearAdd = value;
      }
    }

    public short DecalID {
      get {
        return _decalID;
      }
      set {
        __isset.decalID = true;
        this._decalID = value;
      }
    }

    public int Color {
      get {
        return _color;
      }
      set {
        __isset.color = true;
        this._color = value;
      }
    }

    public int StartR {
      get {
        return _startR;
      }
      set {
        __isset.startR = true;
        this._startR = value;
      }
    }

    /// <summary>
    /// Stored by reference, like Level. Write calls Write on each element, so a null element inside
    /// the list would fail at that point rather than be skipped.
    /// </summary>
    public List<CarOperator> Operators {
      get {
        return _operators;
      }
      set {
        __isset.operators = true;
        this._operators = value;
      }
    }

    public int WholeTime {
      get {
        return _wholeTime;
      }
      set {
        __isset.wholeTime = true;
        this._wholeTime = value;
      }
    }

    public byte PerfectShiftCount {
      get {
        return _perfectShiftCount;
      }
      set {
        __isset.perfectShiftCount = true;
        this._perfectShiftCount = value;
      }
    }

    public byte GreatShiftCount {
      get {
        return _greatShiftCount;
      }
      set {
        __isset.greatShiftCount = true;
        this._greatShiftCount = value;
      }
    }

    public byte GoodShiftCount {
      get {
        return _goodShiftCount;
      }
      set {
        __isset.goodShiftCount = true;
        this._goodShiftCount = value;
      }
    }

    public byte BadShiftCount {
      get {
        return _badShiftCount;
      }
      set {
        __isset.badShiftCount = true;
        this._badShiftCount = value;
      }
    }

    public double FinishedSpeed {
      get {
        return _finishedSpeed;
      }
      set {
        __isset.finishedSpeed = true;
        this._finishedSpeed = value;
      }
    }

    public double TimeTo60 {
      get {
        return _timeTo60;
      }
      set {
        __isset.timeTo60 = true;
        this._timeTo60 = value;
      }
    }

    public double TimeTo100 {
      get {
        return _timeTo100;
      }
      set {
        __isset.timeTo100 = true;
        this._timeTo100 = value;
      }
    }

    public int Score {
      get {
        return _score;
      }
      set {
        __isset.score = true;
        this._score = value;
      }
    }

    public bool IsPerfectStart {
      get {
        return _isPerfectStart;
      }
      set {
        __isset.isPerfectStart = true;
        this._isPerfectStart = value;
      }
    }

    /// <summary>
    /// Stored by reference. A THashSet keeps no duplicates, so adding the same ToolType twice
    /// leaves Count at 1 and only one I32 is written.
    /// </summary>
    public THashSet<Lantevan.JallaBex.Protocol.Common.ToolType> OwnedTools {
      get {
        return _ownedTools;
      }
      set {
        __isset.ownedTools = true;
        this._ownedTools = value;
      }
    }

    public string LicenseText {
      get {
        return _licenseText;
      }
      set {
        __isset.licenseText = true;
        this._licenseText = value;
      }
    }

    /// <summary>
    /// Wire field 24. This and the following lower-case properties follow the same setter-and-flag
    /// pattern as the others.
    /// </summary>
    public short modelId {
      get {
        return _modelId;
      }
      set {
        __isset.modelId = true;
        this._modelId = value;
      }
    }

    public int version {
      get {
        return _version;
      }
      set {
        __isset.version = true;
        this._version = value;
      }
    }

    public double dragToHookUpTime {
      get {
        return _dragToHookUpTime;
      }
      set {
        __isset.dragToHookUpTime = true;
        this._dragToHookUpTime = value;
      }
    }

    public double launchTime {
      get {
        return _launchTime;
      }
      set {
        __isset.launchTime = true;
        this._launchTime = value;
      }
    }

    public double shiftTime {
      get {
        return _shiftTime;
      }
      set {
        __isset.shiftTime = true;
        this._shiftTime = value;
      }
    }

    public int reactionTime {
      get {
        return _reactionTime;
      }
      set {
        __isset.reactionTime = true;
        this._reactionTime = value;
      }
    }

    /// <summary>
    /// Reference type, so Write needs both a non-null value and a raised flag before it emits field
    /// 30.
    /// </summary>
    public string raceId {
      get {
        return _raceId;
      }
      set {
        __isset.raceId = true;
        this._raceId = value;
      }
    }

    public int ShiftGrade {
      get {
        return _shiftGrade;
      }
      set {
        __isset.shiftGrade = true;
        this._shiftGrade = value;
      }
    }

    public int ShiftScore {
      get {
        return _shiftScore;
      }
      set {
        __isset.shiftScore = true;
        this._shiftScore = value;
      }
    }

    public int ShiftTipCount {
      get {
        return _shiftTipCount;
      }
      set {
        __isset.shiftTipCount = true;
        this._shiftTipCount = value;
      }
    }

    public int Ext0 {
      get {
        return _ext0;
      }
      set {
        __isset.ext0 = true;
        this._ext0 = value;
      }
    }

    public int AccelerateSpeed {
      get {
        return _accelerateSpeed;
      }
      set {
        __isset.accelerateSpeed = true;
        this._accelerateSpeed = value;
      }
    }

    public int EarlyPenalty {
      get {
        return _earlyPenalty;
      }
      set {
        __isset.earlyPenalty = true;
        this._earlyPenalty = value;
      }
    }

    /// <summary>
    /// The protocol must be positioned at the start of a CarReplayData struct; the method returns
    /// after consuming that struct's end. Fields are not reset first. If an instance is reused, any
    /// field absent from the incoming message keeps its earlier value and flag.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Each pass consumes one field header and its value. The loop ends only when the sender's
      // Stop marker arrives, so a truncated stream fails inside the protocol calls instead.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // The ID picks the property. IDs with no case, such as 31 or anything above 37, fall to
        // default and are skipped.
        switch (field.ID)
        {
          case 1:
            // When the declared wire type differs from the expected one, the value is skipped
            // whole, and both Uuid and its flag stay as they were.
            if (field.Type == Thrift.Protocol.TType.String) {
              Uuid = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I16) {
              CarID = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              // A fresh list replaces any previous one. A header with count 0 produces an empty,
              // non-null list with its flag set, so a later Write sends an empty list rather than
              // omitting the field.
              Level = new List<byte>();
              TList levelList = iprot.ReadListBegin();
              // The element count comes from the list header. Reading exactly that many bytes
              // keeps the stream aligned for ReadListEnd and the next field header.
              for( int i = 0; i < levelList.Count; ++i)
              {
                byte levelElem = 0;
                levelElem = iprot.ReadByte();
                Level.Add(levelElem);
              }
              iprot.ReadListEnd();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Double) {
              EngineTAdd = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Double) {
              TurboTAdd = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Double) {
              IntakeTAdd = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Double) {
              GearAdd = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.I16) {
              DecalID = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Color = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I32) {
              StartR = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.List) {
              // Each element's Read consumes its own struct begin, fields and end. After the loop,
              // only the list terminator remains.
              Operators = new List<CarOperator>();
              TList operatorList = iprot.ReadListBegin();
              for( int j = 0; j < operatorList.Count; ++j)
              {
                CarOperator operatorElem = new CarOperator();
                operatorElem = new CarOperator();
                operatorElem.Read(iprot);
                Operators.Add(operatorElem);
              }
              iprot.ReadListEnd();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.I32) {
              WholeTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              PerfectShiftCount = iprot.ReadByte();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              GreatShiftCount = iprot.ReadByte();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              GoodShiftCount = iprot.ReadByte();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              BadShiftCount = iprot.ReadByte();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.Double) {
              FinishedSpeed = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == Thrift.Protocol.TType.Double) {
              TimeTo60 = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == Thrift.Protocol.TType.Double) {
              TimeTo100 = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Score = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IsPerfectStart = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == Thrift.Protocol.TType.Set) {
              // A fresh set replaces any earlier one. Duplicates collapse: a header claiming 3
              // entries holding the values 2, 2 and 5 yields Count 2. A later Write then sends a
              // header of 2.
              OwnedTools = new THashSet<Lantevan.JallaBex.Protocol.Common.ToolType>();
              TSet toolSet = iprot.ReadSetBegin();
              for( int k = 0; k < toolSet.Count; ++k)
              {
                Lantevan.JallaBex.Protocol.Common.ToolType toolElem = Lantevan.JallaBex.Protocol.Common.ToolType.ECU;
                // An integer-to-enum cast in C# does not validate its input. A number with no
                // matching ToolType member is still stored and written back unchanged; the ECU
                // starting value is always overwritten.
                toolElem = (Lantevan.JallaBex.Protocol.Common.ToolType)iprot.ReadI32();
                OwnedTools.Add(toolElem);
              }
              iprot.ReadSetEnd();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == Thrift.Protocol.TType.String) {
              LicenseText = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.I16) {
              modelId = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.I32) {
              version = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.Double) {
              dragToHookUpTime = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.Double) {
              launchTime = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.Double) {
              shiftTime = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.I32) {
              reactionTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == TType.String) {
              raceId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 32:
            if (field.Type == TType.I32) {
              ShiftGrade = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 33:
            if (field.Type == TType.I32) {
              ShiftScore = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 34:
            if (field.Type == TType.I32) {
              ShiftTipCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 35:
            if (field.Type == TType.I32) {
              Ext0 = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 36:
            if (field.Type == TType.I32) {
              AccelerateSpeed = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 37:
            if (field.Type == TType.I32) {
              EarlyPenalty = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Skipping by type consumes the whole unknown value, nested containers included, so the
          // following field header is read from the right position.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Closes every field, whether it was decoded or skipped, so the protocol's field
        // bookkeeping stays paired with ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields are emitted in ascending ID order, one TField reused throughout, with Name, Type and
    /// ID overwritten before each use. A field is emitted only if its flag is set; reference types
    /// must also be non-null. Example: on a new object with only Score = 0 assigned, this writes
    /// field 20 as I32 0, then the stop marker.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      // The struct name is handed to the protocol. The binary and compact protocols put only field
      // IDs and types on the wire, so renaming is harmless there.
      TStruct struc = new TStruct("CarReplayData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both conditions are needed: the flag alone would pass a null string into WriteString.
      if (Uuid != null && __isset.uuid) {
        field.Name = "uuid";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Uuid);
        oprot.WriteFieldEnd();
      }
      // Value-type fields are gated only by their flag. A CarID explicitly set to 0 is sent, while
      // one never assigned is not.
      if (__isset.carID) {
        field.Name = "carID";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(CarID);
        oprot.WriteFieldEnd();
      }
      if (Level != null && __isset.level) {
        field.Name = "level";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header declares Byte elements and the count read now. The list must not change
          // during the loop, or the header and body disagree (a List would also throw on
          // enumeration).
          oprot.WriteListBegin(new TList(TType.Byte, Level.Count));
          foreach (byte levelElem in Level)
          {
            oprot.WriteByte(levelElem);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.engineTAdd) {
        field.Name = "engineTAdd";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(EngineTAdd);
        oprot.WriteFieldEnd();
      }
      if (__isset.turboTAdd) {
        field.Name = "turboTAdd";
        field.Type = TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(TurboTAdd);
        oprot.WriteFieldEnd();
      }
      if (__isset.intakeTAdd) {
        field.Name = "intakeTAdd";
        field.Type = TType.Double;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(IntakeTAdd);
        oprot.WriteFieldEnd();
      }
      if (__isset.gearAdd) {
        field.Name = "gearAdd";
        field.Type = TType.Double;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(GearAdd);
        oprot.WriteFieldEnd();
      }
      if (__isset.decalID) {
        field.Name = "decalID";
        field.Type = TType.I16;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(DecalID);
        oprot.WriteFieldEnd();
      }
      if (__isset.color) {
        field.Name = "color";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Color);
        oprot.WriteFieldEnd();
      }
      if (__isset.startR) {
        field.Name = "startR";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StartR);
        oprot.WriteFieldEnd();
      }
      if (Operators != null && __isset.operators) {
        field.Name = "operators";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          // The header declares Struct elements. Each CarOperator then writes its own struct
          // begin, fields, stop marker and end.
          oprot.WriteListBegin(new TList(TType.Struct, Operators.Count));
          foreach (CarOperator operatorElem in Operators)
          {
            operatorElem.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.wholeTime) {
        field.Name = "wholeTime";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WholeTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.perfectShiftCount) {
        field.Name = "perfectShiftCount";
        field.Type = TType.Byte;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(PerfectShiftCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.greatShiftCount) {
        field.Name = "greatShiftCount";
        field.Type = TType.Byte;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(GreatShiftCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.goodShiftCount) {
        field.Name = "goodShiftCount";
        field.Type = TType.Byte;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(GoodShiftCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.badShiftCount) {
        field.Name = "badShiftCount";
        field.Type = TType.Byte;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(BadShiftCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.finishedSpeed) {
        field.Name = "finishedSpeed";
        field.Type = TType.Double;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(FinishedSpeed);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeTo60) {
        field.Name = "timeTo60";
        field.Type = TType.Double;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(TimeTo60);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeTo100) {
        field.Name = "timeTo100";
        field.Type = TType.Double;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(TimeTo100);
        oprot.WriteFieldEnd();
      }
      if (__isset.score) {
        field.Name = "score";
        field.Type = TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Score);
        oprot.WriteFieldEnd();
      }
      if (__isset.isPerfectStart) {
        field.Name = "isPerfectStart";
        field.Type = TType.Bool;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsPerfectStart);
        oprot.WriteFieldEnd();
      }
      if (OwnedTools != null && __isset.ownedTools) {
        field.Name = "ownedTools";
        field.Type = TType.Set;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        {
          // Elements are declared as I32, matching Read's ReadI32 and enum cast. Hash sets do not
          // define their enumeration order, so the value order on the wire can vary.
          oprot.WriteSetBegin(new TSet(TType.I32, OwnedTools.Count));
          foreach (Lantevan.JallaBex.Protocol.Common.ToolType toolElem in OwnedTools)
          {
            oprot.WriteI32((int)toolElem);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LicenseText != null && __isset.licenseText) {
        field.Name = "licenseText";
        field.Type = TType.String;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LicenseText);
        oprot.WriteFieldEnd();
      }
      if (__isset.modelId) {
        field.Name = "modelId";
        field.Type = TType.I16;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(modelId);
        oprot.WriteFieldEnd();
      }
      if (__isset.version) {
        field.Name = "version";
        field.Type = TType.I32;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(version);
        oprot.WriteFieldEnd();
      }
      if (__isset.dragToHookUpTime) {
        field.Name = "dragToHookUpTime";
        field.Type = TType.Double;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(dragToHookUpTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.launchTime) {
        field.Name = "launchTime";
        field.Type = TType.Double;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(launchTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.shiftTime) {
        field.Name = "shiftTime";
        field.Type = TType.Double;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(shiftTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.reactionTime) {
        field.Name = "reactionTime";
        field.Type = TType.I32;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(reactionTime);
        oprot.WriteFieldEnd();
      }
      if (raceId != null && __isset.raceId) {
        field.Name = "raceId";
        field.Type = TType.String;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(raceId);
        oprot.WriteFieldEnd();
      }
      // Field ID 32 follows 30 directly, as no property here uses ID 31.
      if (__isset.shiftGrade) {
        field.Name = "shiftGrade";
        field.Type = TType.I32;
        field.ID = 32;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ShiftGrade);
        oprot.WriteFieldEnd();
      }
      if (__isset.shiftScore) {
        field.Name = "shiftScore";
        field.Type = TType.I32;
        field.ID = 33;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ShiftScore);
        oprot.WriteFieldEnd();
      }
      if (__isset.shiftTipCount) {
        field.Name = "shiftTipCount";
        field.Type = TType.I32;
        field.ID = 34;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ShiftTipCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.ext0) {
        field.Name = "ext0";
        field.Type = TType.I32;
        field.ID = 35;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Ext0);
        oprot.WriteFieldEnd();
      }
      if (__isset.accelerateSpeed) {
        field.Name = "accelerateSpeed";
        field.Type = TType.I32;
        field.ID = 36;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AccelerateSpeed);
        oprot.WriteFieldEnd();
      }
      if (__isset.earlyPenalty) {
        field.Name = "earlyPenalty";
        field.Type = TType.I32;
        field.ID = 37;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EarlyPenalty);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the field loop in Read on the receiving side; without it the
      // reader would try to parse the next bytes as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Appends the properties from Uuid through LicenseText in wire order, whatever their flags
    /// say. Null strings and collections append nothing. Non-null lists and sets go through their
    /// own ToString, which for List and HashSet prints the type name, not the elements. A new
    /// object starts as "CarReplayData(Uuid: ,CarID: 0,Level: ,…".
    /// </summary>
    public override string ToString() {
      StringBuilder sb = new StringBuilder("CarReplayData(");
      sb.Append("Uuid: ");
      sb.Append(this.Uuid);
      sb.Append(",CarID: ");
      sb.Append(this.CarID);
      sb.Append(",Level: ");
      sb.Append(this.Level);
      sb.Append(",EngineTAdd: ");
      sb.Append(this.EngineTAdd);
      sb.Append(",TurboTAdd: ");
      sb.Append(this.TurboTAdd);
      sb.Append(",IntakeTAdd: ");
      sb.Append(this.IntakeTAdd);
      sb.Append(",GearAdd: ");
      sb.Append(this.GearAdd);
      sb.Append(",DecalID: ");
      sb.Append(this.DecalID);
      sb.Append(",Color: ");
      sb.Append(this.Color);
      sb.Append(",StartR: ");
      sb.Append(this.StartR);
      sb.Append(",Operators: ");
      sb.Append(this.Operators);
      sb.Append(",WholeTime: ");
      sb.Append(this.WholeTime);
      sb.Append(",PerfectShiftCount: ");
      sb.Append(this.PerfectShiftCount);
      sb.Append(",GreatShiftCount: ");
      sb.Append(this.GreatShiftCount);
      sb.Append(",GoodShiftCount: ");
      sb.Append(this.GoodShiftCount);
      sb.Append(",BadShiftCount: ");
      sb.Append(this.BadShiftCount);
      sb.Append(",FinishedSpeed: ");
      sb.Append(this.FinishedSpeed);
      sb.Append(",TimeTo60: ");
      sb.Append(this.TimeTo60);
      sb.Append(",TimeTo100: ");
      sb.Append(this.TimeTo100);
      sb.Append(",Score: ");
      sb.Append(this.Score);
      sb.Append(",IsPerfectStart: ");
      // A bool goes through its ToString, so this prints True or False.
      sb.Append(this.IsPerfectStart);
      sb.Append(",OwnedTools: ");
      sb.Append(this.OwnedTools);
      sb.Append(",LicenseText: ");
      sb.Append(this.LicenseText);
      sb.Append(")");
      return sb.ToString();
    }

  }
}
