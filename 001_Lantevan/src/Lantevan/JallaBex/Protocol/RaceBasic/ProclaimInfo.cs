/*
 * Holds one proclamation record and moves it to and from a Thrift protocol stream. Each property
 * setter records presence in the public __isset struct. Write emits only the fields whose flag is
 * set, and reference-typed fields must also be non-null. Read consumes fields by numeric ID until
 * a Stop marker and assigns through the properties, so every field it reads is also flagged for a
 * later Write. The record carries a Type value plus seven nested payload slots; nothing in this
 * class ties Type to which payload slot is filled.
 */
namespace Lantevan.Jallabex.Protocol.RaceBasic {
  [System.Serializable]
  public class ProclaimInfo : Thrift.Protocol.TBase
  {

    /// <summary>
    /// Backing fields hold only values. Whether a value counts as present is tracked separately in
    /// __isset, so a field left at its default 0, false or null is omitted by Write rather than
    /// sent.
    /// </summary>
    private int _id;
    private bool _newProclaim;
    private string _discription;
    /// <summary>
    /// Sent on the wire as a 64-bit integer (field 4), unlike the other numeric fields, which are
    /// 32-bit.
    /// </summary>
    private long _startTimestamp;
    private int _validTime;
    private int _remainSeconds;
    /// <summary>
    /// Stored as the enum but carried on the wire as a 32-bit integer (field 7).
    /// </summary>
    private ProclaimType _type;
    private NewCarProclaim _newCarProclaim;
    private NewDecalProclaim _newDecalProclaim;
    private CarDiscountProclaim _carDiscountProclaim;
    private DecalDiscountProclaim _decalDiscountProclaim;
    private TextProclaim _textProclaim;
    private GiftProclaim _giftProclaim;
    private PayDiscountProclaim _payDiscountProclaim;
    private bool _valid;

    /// <summary>
    /// Every setter flags the field before storing, so assigning even the default value marks it
    /// present. For example, Id = 0 makes Write emit field 1 with value 0.
    /// </summary>
    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public bool NewProclaim
    {
      get
      {
        return _newProclaim;
      }
      set
      {
        __isset.newProclaim = true;
        this._newProclaim = value;
      }
    }

    /// <summary>
    /// Assigning null still sets the flag, but Write also checks for null, so a null description is
    /// never written.
    /// </summary>
    public string Discription
    {
      get
      {
        return _discription;
      }
      set
      {
        __isset.discription = true;
        this._discription = value;
      }
    }

    public long StartTimestamp
    {
      get
      {
        return _startTimestamp;
      }
      set
      {
        __isset.startTimestamp = true;
        this._startTimestamp = value;
      }
    }

    /// <summary>
    /// Wire field 5; shares the 32-bit integer encoding with RemainSeconds (field 6), so the field
    /// ID alone tells them apart.
    /// </summary>
    public int ValidTime
    {
      get
      {
        return _validTime;
      }
      set
      {
        __isset.validTime = true;
        this._validTime = value;
      }
    }

    public int RemainSeconds
    {
      get
      {
        return _remainSeconds;
      }
      set
      {
        __isset.remainSeconds = true;
        this._remainSeconds = value;
      }
    }

    /// <summary>
    /// Read casts any 32-bit value into this enum, so values not named in ProclaimType can appear
    /// here.
    /// </summary>
    public ProclaimType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    /// <summary>
    /// The getter returns the stored instance itself. Changes made to that object after assignment
    /// are what Write later serializes, and the flag does not need to be set again.
    /// </summary>
    public NewCarProclaim NewCarProclaim
    {
      get
      {
        return _newCarProclaim;
      }
      set
      {
        __isset.newCarProclaim = true;
        this._newCarProclaim = value;
      }
    }

    public NewDecalProclaim NewDecalProclaim
    {
      get
      {
        return _newDecalProclaim;
      }
      set
      {
        __isset.newDecalProclaim = true;
        this._newDecalProclaim = value;
      }
    }

    public CarDiscountProclaim CarDiscountProclaim
    {
      get
      {
        return _carDiscountProclaim;
      }
      set
      {
        __isset.carDiscountProclaim = true;
        this._carDiscountProclaim = value;
      }
    }

    public DecalDiscountProclaim DecalDiscountProclaim
    {
      get
      {
        return _decalDiscountProclaim;
      }
      set
      {
        __isset.decalDiscountProclaim = true;
        this._decalDiscountProclaim = value;
      }
    }

    public TextProclaim TextProclaim
    {
      get
      {
        return _textProclaim;
      }
      set
      {
        __isset.textProclaim = true;
        this._textProclaim = value;
      }
    }

    public GiftProclaim GiftProclaim
    {
      get
      {
        return _giftProclaim;
      }
      set
      {
        __isset.giftProclaim = true;
        this._giftProclaim = value;
      }
    }

    public PayDiscountProclaim PayDiscountProclaim
    {
      get
      {
        return _payDiscountProclaim;
      }
      set
      {
        __isset.payDiscountProclaim = true;
        this._payDiscountProclaim = value;
      }
    }

    /// <summary>
    /// Wire field 15, encoded as a Thrift bool like NewProclaim (field 2).
    /// </summary>
    public bool Valid
    {
      get
      {
        return _valid;
      }
      set
      {
        __isset.valid = true;
        this._valid = value;
      }
    }

    /// <summary>
    /// A public struct field, so callers can flip individual flags in place. Clearing a flag hides
    /// the field from Write while its getter still returns the stored value.
    /// </summary>
    public Isset __isset;
    [System.Serializable]
    public struct Isset {
      public bool id;
      public bool newProclaim;
      public bool discription;
      public bool startTimestamp;
      public bool validTime;
      public bool remainSeconds;
      public bool type;
      public bool newCarProclaim;
      public bool newDecalProclaim;
      public bool carDiscountProclaim;
      public bool decalDiscountProclaim;
      public bool textProclaim;
      public bool giftProclaim;
      public bool payDiscountProclaim;
      public bool valid;
    }

    /// <summary>
    /// Does not reset existing state first. Fields absent from the input keep their previous values
    /// and flags, so reading into a reused instance merges the two.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // The loop ends only when the protocol returns a Stop field, which is the marker Write
        // emits last.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Each case checks the wire type before reading. On a mismatch the value is skipped, and
        // the property keeps its previous value and flag.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Id = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              NewProclaim = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Discription = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I64) {
              StartTimestamp = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ValidTime = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              RemainSeconds = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The plain integer-to-enum cast does no range check.
              Type = (ProclaimType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh instance replaces any existing payload before the nested Read consumes
              // that struct's own begin, fields and end from the same stream.
              NewCarProclaim = new NewCarProclaim();
              NewCarProclaim.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              NewDecalProclaim = new NewDecalProclaim();
              NewDecalProclaim.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              CarDiscountProclaim = new CarDiscountProclaim();
              CarDiscountProclaim.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              DecalDiscountProclaim = new DecalDiscountProclaim();
              DecalDiscountProclaim.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              TextProclaim = new TextProclaim();
              TextProclaim.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              GiftProclaim = new GiftProclaim();
              GiftProclaim.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              PayDiscountProclaim = new PayDiscountProclaim();
              PayDiscountProclaim.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Valid = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped by their declared type, so input carrying extra fields
          // still parses.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type); 
            break;
        }
        // Called after every field, including skipped ones, so the protocol stays positioned at
        // the next field header.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields are emitted in ascending ID order, 1 through 15, each only when its presence
    /// condition holds, and the struct is closed with a Stop marker.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ProclaimInfo");
      oprot.WriteStructBegin(struc);
      // One TField object is reused for every field. Each block overwrites Name, Type and ID
      // before WriteFieldBegin, so any field can be added or removed independently.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Value-typed fields are gated by their flag alone.
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.newProclaim) {
        field.Name = "newProclaim";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(NewProclaim);
        oprot.WriteFieldEnd();
      }
      // Reference fields need both a non-null value and a set flag. A property set to null, or a
      // value placed in the backing field without the setter, is left out.
      if (Discription != null && __isset.discription) {
        field.Name = "discription";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Discription);
        oprot.WriteFieldEnd();
      }
      if (__isset.startTimestamp) {
        field.Name = "startTimestamp";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(StartTimestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.validTime) {
        field.Name = "validTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ValidTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.remainSeconds) {
        field.Name = "remainSeconds";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RemainSeconds);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        // The enum is cast back to int, mirroring the cast in Read.
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      // Nested payloads write their own struct framing inside this field's begin and end calls.
      if (NewCarProclaim != null && __isset.newCarProclaim) {
        field.Name = "newCarProclaim";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        NewCarProclaim.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (NewDecalProclaim != null && __isset.newDecalProclaim) {
        field.Name = "newDecalProclaim";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        NewDecalProclaim.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CarDiscountProclaim != null && __isset.carDiscountProclaim) {
        field.Name = "carDiscountProclaim";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        CarDiscountProclaim.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DecalDiscountProclaim != null && __isset.decalDiscountProclaim) {
        field.Name = "decalDiscountProclaim";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        DecalDiscountProclaim.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (TextProclaim != null && __isset.textProclaim) {
        field.Name = "textProclaim";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        TextProclaim.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GiftProclaim != null && __isset.giftProclaim) {
        field.Name = "giftProclaim";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        GiftProclaim.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PayDiscountProclaim != null && __isset.payDiscountProclaim) {
        field.Name = "payDiscountProclaim";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        PayDiscountProclaim.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.valid) {
        field.Name = "valid";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Valid);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends Read's loop on the receiving side; without it a reader would
      // run into whatever follows in the stream.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every field regardless of __isset, so unset fields show their defaults. Null nested
    /// payloads print as "&lt;null&gt;", while a null Discription appends nothing after its label.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ProclaimInfo(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",NewProclaim: ");
      __sb.Append(NewProclaim);
      __sb.Append(",Discription: ");
      __sb.Append(Discription);
      __sb.Append(",StartTimestamp: ");
      __sb.Append(StartTimestamp);
      __sb.Append(",ValidTime: ");
      __sb.Append(ValidTime);
      __sb.Append(",RemainSeconds: ");
      __sb.Append(RemainSeconds);
      __sb.Append(",Type: ");
      __sb.Append(Type);
      __sb.Append(",NewCarProclaim: ");
      __sb.Append(NewCarProclaim== null ? "<null>" : NewCarProclaim.ToString());
      __sb.Append(",NewDecalProclaim: ");
      __sb.Append(NewDecalProclaim== null ? "<null>" : NewDecalProclaim.ToString());
      __sb.Append(",CarDiscountProclaim: ");
      __sb.Append(CarDiscountProclaim== null ? "<null>" : CarDiscountProclaim.ToString());
      __sb.Append(",DecalDiscountProclaim: ");
      __sb.Append(DecalDiscountProclaim== null ? "<null>" : DecalDiscountProclaim.ToString());
      __sb.Append(",TextProclaim: ");
      __sb.Append(TextProclaim== null ? "<null>" : TextProclaim.ToString());
      __sb.Append(",GiftProclaim: ");
      __sb.Append(GiftProclaim== null ? "<null>" : GiftProclaim.ToString());
      __sb.Append(",PayDiscountProclaim: ");
      __sb.Append(PayDiscountProclaim== null ? "<null>" : PayDiscountProclaim.ToString());
      __sb.Append(",Valid: ");
      __sb.Append(Valid);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
