/*
 * Holds the reply to an init request as a Thrift struct of seventeen optional fields, and converts
 * it to and from a TProtocol stream. Every property setter raises a matching flag in __isset, and
 * that flag decides whether Write sends the field. Read walks the incoming fields by numeric ID
 * from 1 to 17 and checks each wire type. It fills matching fields through the setters, so their
 * flags are raised too, and skips unknown IDs or mismatched types. Write sends only flagged
 * fields, in ID order, and ends with a stop marker that tells Read's loop to finish.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
  /// <summary>
  /// Responsed data for init request
  /// </summary>
  [Serializable]
  public class ResponseInit : TBase
  {
    /// <summary>
    /// The backing fields hold values only; whether each goes on the wire is tracked separately in
    /// __isset. Assigning one of these fields directly, instead of going through its property,
    /// stores the value without raising the flag, so Write would leave it out.
    /// </summary>
    private UserInfo _user;
    private ResponseGarage _garage;
    private Lantevan.Jallabex.Protocol.RaceTraining.TrainingLevel _training;
    /// <summary>
    /// Like the other int and bool fields, this defaults to 0 or false. Write tests only the flag
    /// for value types, so a default is sent only once the setter has run, for example after Read
    /// found field 4.
    /// </summary>
    private int _oilRecoverPeriod;
    private int _oilRemainRecoverTime;
    private ResponseGuildInfo _guildInfo;
    private Lantevan.Jallabex.Protocol.GameData.ServerGameData _serverGameData;
    private Dictionary<int, Dictionary<int, TaskDetail>> _currentTaskDetailMap;
    private PublishGuildAward _publishGuild;
    private List<ProclaimInfo> _proclaimList;
    private GiftPackages _giftPackages;
    private DiscountInfo _discountInfo;
    private PrivateInform _inform;
    private int _dailyAwardSecondRemain;
    private Dictionary<int, Dictionary<byte, SimpleEliminatinInfo>> _racingReminder;
    private bool _hasUserSort;
    private bool _hasGuildSort;

    /// <summary>
    /// personal information, refer to protocol UserInfo
    /// </summary>
    public UserInfo User
    {
      get
      {
        return _user;
      }
      // The flag is raised before the value is stored, and it is raised even when value is null.
      // Write's null test is what keeps a null struct off the wire in that case.
      set
      {
        __isset.user = true;
        this._user = value;
      }
    }

    /// <summary>
    /// garage information, refer to protocol Garage
    /// </summary>
    public ResponseGarage Garage
    {
      get
      {
        return _garage;
      }
      set
      {
        __isset.garage = true;
        this._garage = value;
      }
    }

    /// <summary>
    /// training information
    /// </summary>
    public Lantevan.Jallabex.Protocol.RaceTraining.TrainingLevel Training
    {
      get
      {
        return _training;
      }
      set
      {
        __isset.training = true;
        this._training = value;
      }
    }

    /// <summary>
    /// the fixed period of time in seconds required to gain 1 oil.
    /// </summary>
    public int OilRecoverPeriod
    {
      get
      {
        return _oilRecoverPeriod;
      }
      set
      {
        __isset.oilRecoverPeriod = true;
        this._oilRecoverPeriod = value;
      }
    }

    /// <summary>
    /// the remain time in seconds before the next oil is gained.
    /// </summary>
    public int OilRemainRecoverTime
    {
      get
      {
        return _oilRemainRecoverTime;
      }
      set
      {
        __isset.oilRemainRecoverTime = true;
        this._oilRemainRecoverTime = value;
      }
    }

    /// <summary>
    /// guild information, refer to protocol ResponseGuildInfo
    /// </summary>
    public ResponseGuildInfo GuildInfo
    {
      get
      {
        return _guildInfo;
      }
      set
      {
        __isset.guildInfo = true;
        this._guildInfo = value;
      }
    }

    /// <summary>
    /// server game related information (ex: equipment change)
    /// </summary>
    public Lantevan.Jallabex.Protocol.GameData.ServerGameData ServerGameData
    {
      get
      {
        return _serverGameData;
      }
      set
      {
        __isset.serverGameData = true;
        this._serverGameData = value;
      }
    }

    /// <summary>
    /// task detail list for the user
    /// </summary>
    public Dictionary<int, Dictionary<int, TaskDetail>> CurrentTaskDetailMap
    {
      get
      {
        return _currentTaskDetailMap;
      }
      set
      {
        __isset.currentTaskDetailMap = true;
        this._currentTaskDetailMap = value;
      }
    }

    /// <summary>
    /// the info for publish guild award management
    /// </summary>
    public PublishGuildAward PublishGuild
    {
      get
      {
        return _publishGuild;
      }
      set
      {
        __isset.publishGuild = true;
        this._publishGuild = value;
      }
    }

    /// <summary>
    /// the proclaim list
    /// </summary>
    public List<ProclaimInfo> ProclaimList
    {
      get
      {
        return _proclaimList;
      }
      set
      {
        __isset.proclaimList = true;
        this._proclaimList = value;
      }
    }

    /// <summary>
    /// the gift packages
    /// </summary>
    public GiftPackages GiftPackages
    {
      get
      {
        return _giftPackages;
      }
      set
      {
        __isset.giftPackages = true;
        this._giftPackages = value;
      }
    }

    /// <summary>
    /// the discount info
    /// </summary>
    public DiscountInfo DiscountInfo
    {
      get
      {
        return _discountInfo;
      }
      set
      {
        __isset.discountInfo = true;
        this._discountInfo = value;
      }
    }

    /// <summary>
    /// Private news, maybe null if none.
    /// </summary>
    public PrivateInform Inform
    {
      get
      {
        return _inform;
      }
      set
      {
        __isset.inform = true;
        this._inform = value;
      }
    }

    /// <summary>
    /// the remain time in seconds before the next daily award is available.
    /// </summary>
    public int DailyAwardSecondRemain
    {
      get
      {
        return _dailyAwardSecondRemain;
      }
      set
      {
        __isset.dailyAwardSecondRemain = true;
        this._dailyAwardSecondRemain = value;
      }
    }

    /// <summary>
    /// the racing reminder list
    /// </summary>
    public Dictionary<int, Dictionary<byte, SimpleEliminatinInfo>> RacingReminder
    {
      get
      {
        return _racingReminder;
      }
      set
      {
        __isset.racingReminder = true;
        this._racingReminder = value;
      }
    }

    /// <summary>
    /// has the player collect the user sorting award?
    /// </summary>
    public bool HasUserSort
    {
      get
      {
        return _hasUserSort;
      }
      set
      {
        __isset.hasUserSort = true;
        this._hasUserSort = value;
      }
    }

    /// <summary>
    /// has the player collect the guild sorting award?
    /// </summary>
    public bool HasGuildSort
    {
      get
      {
        return _hasGuildSort;
      }
      set
      {
        __isset.hasGuildSort = true;
        this._hasGuildSort = value;
      }
    }


    /// <summary>
    /// This is one flag per field, in the same order as the field IDs. It is a public struct held
    /// inline, so clearing a flag through __isset.x = false changes this object. Clearing a flag on
    /// a copied local Isset does not.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool user;
      public bool garage;
      public bool training;
      public bool oilRecoverPeriod;
      public bool oilRemainRecoverTime;
      public bool guildInfo;
      public bool serverGameData;
      public bool currentTaskDetailMap;
      public bool publishGuild;
      public bool proclaimList;
      public bool giftPackages;
      public bool discountInfo;
      public bool inform;
      public bool dailyAwardSecondRemain;
      public bool racingReminder;
      public bool hasUserSort;
      public bool hasGuildSort;
    }

    /// <summary>
    /// Reads field headers until a Stop type arrives. Each header's ID picks the case and its wire
    /// type must match the expected type, or else TProtocolUtil.Skip consumes the value so the
    /// stream stays aligned. Fields absent from the stream keep whatever value and flag this object
    /// already had, because Read never resets them. Reading into a reused instance can therefore
    /// mix old and new data.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // Stop is the only exit from the loop, so a stream without the stop marker keeps reading
        // until the protocol itself fails.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // The new object is assigned through the setter before its contents are read, so the
              // flag is already raised if the nested Read throws partway.
              User = new UserInfo();
              User.Read(iprot);
            } else { 
              // A field with the right ID but the wrong type is dropped rather than treated as an
              // error. User keeps its previous value in that case.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Garage = new ResponseGarage();
              Garage.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              Training = new Lantevan.Jallabex.Protocol.RaceTraining.TrainingLevel();
              Training.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // ReadI32 returns the value as sent. There is no range check, so negative or zero
              // periods are stored unchanged.
              OilRecoverPeriod = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              OilRemainRecoverTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              GuildInfo = new ResponseGuildInfo();
              GuildInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              ServerGameData = new Lantevan.Jallabex.Protocol.GameData.ServerGameData();
              ServerGameData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Map) {
              {
                // This is a two-level map: an int key leads to an inner map of int keys to
                // TaskDetail structs. The dictionary is created and flagged even when the header
                // count is 0, so an empty map round-trips as an empty map and not as null.
                CurrentTaskDetailMap = new Dictionary<int, Dictionary<int, TaskDetail>>();
                // The loop bound comes from the header's Count, so exactly that many key and value
                // pairs are consumed. The inner ReadMapBegin and ReadMapEnd pair must nest inside
                // the outer pair.
                TMap _map33 = iprot.ReadMapBegin();
                for( int _i34 = 0; _i34 < _map33.Count; ++_i34)
                {
                  int _key35;
                  Dictionary<int, TaskDetail> _val36;
                  _key35 = iprot.ReadI32();
                  {
                    _val36 = new Dictionary<int, TaskDetail>();
                    TMap _map37 = iprot.ReadMapBegin();
                    for( int _i38 = 0; _i38 < _map37.Count; ++_i38)
                    {
                      int _key39;
                      TaskDetail _val40;
                      _key39 = iprot.ReadI32();
                      _val40 = new TaskDetail();
                      _val40.Read(iprot);
                      // The indexer assignment means a key repeated within one inner map keeps
                      // only its last TaskDetail, with no exception. For example, inner entries
                      // (3,a) then (3,b) leave {3:b}.
                      _val36[_key39] = _val40;
                    }
                    iprot.ReadMapEnd();
                  }
                  // The same overwrite rule holds for outer keys, so a repeated outer key replaces
                  // the whole earlier inner map.
                  CurrentTaskDetailMap[_key35] = _val36;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              PublishGuild = new PublishGuildAward();
              PublishGuild.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              {
                // The list is built in wire order, and unlike the maps it keeps duplicates. A
                // count of 0 yields an empty, flagged list.
                ProclaimList = new List<ProclaimInfo>();
                TList _list41 = iprot.ReadListBegin();
                for( int _i42 = 0; _i42 < _list41.Count; ++_i42)
                {
                  ProclaimInfo _elem43 = new ProclaimInfo();
                  _elem43 = new ProclaimInfo();
                  _elem43.Read(iprot);
                  ProclaimList.Add(_elem43);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              GiftPackages = new GiftPackages();
              GiftPackages.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              DiscountInfo = new DiscountInfo();
              DiscountInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              Inform = new PrivateInform();
              Inform.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              DailyAwardSecondRemain = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Map) {
              {
                // This has the same shape as field 8, except that inner keys are single bytes read
                // with ReadByte. Each outer int therefore maps to at most 256 distinct inner
                // entries.
                RacingReminder = new Dictionary<int, Dictionary<byte, SimpleEliminatinInfo>>();
                TMap _map44 = iprot.ReadMapBegin();
                for( int _i45 = 0; _i45 < _map44.Count; ++_i45)
                {
                  int _key46;
                  Dictionary<byte, SimpleEliminatinInfo> _val47;
                  _key46 = iprot.ReadI32();
                  {
                    _val47 = new Dictionary<byte, SimpleEliminatinInfo>();
                    TMap _map48 = iprot.ReadMapBegin();
                    for( int _i49 = 0; _i49 < _map48.Count; ++_i49)
                    {
                      byte _key50;
                      SimpleEliminatinInfo _val51;
                      _key50 = iprot.ReadByte();
                      _val51 = new SimpleEliminatinInfo();
                      _val51.Read(iprot);
                      // A repeated byte key overwrites the earlier SimpleEliminatinInfo for that
                      // key.
                      _val47[_key50] = _val51;
                    }
                    iprot.ReadMapEnd();
                  }
                  RacingReminder[_key46] = _val47;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Bool) {
              HasUserSort = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Bool) {
              HasGuildSort = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            // Unknown IDs are skipped whatever their type, so a stream carrying fields beyond 17
            // still reads without error.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // This runs after every field, skipped ones included, to close the header opened by
        // ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits fields in ascending ID order. A single TField instance is reused and its Name, Type
    /// and ID are overwritten before each WriteFieldBegin. Reference-type fields need both a
    /// non-null value and a raised flag, while value-type fields need only the flag.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ResponseInit");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both tests are required: a null struct with a raised flag is skipped, and so is a non-null
      // struct whose flag was never set.
      if (User != null && __isset.user) {
        field.Name = "user";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        User.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Garage != null && __isset.garage) {
        field.Name = "garage";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Garage.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Training != null && __isset.training) {
        field.Name = "training";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Training.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // No null test is possible for an int, so the flag alone decides. A default 0 is written
      // only if the setter ran.
      if (__isset.oilRecoverPeriod) {
        field.Name = "oilRecoverPeriod";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OilRecoverPeriod);
        oprot.WriteFieldEnd();
      }
      if (__isset.oilRemainRecoverTime) {
        field.Name = "oilRemainRecoverTime";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OilRemainRecoverTime);
        oprot.WriteFieldEnd();
      }
      if (GuildInfo != null && __isset.guildInfo) {
        field.Name = "guildInfo";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        GuildInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ServerGameData != null && __isset.serverGameData) {
        field.Name = "serverGameData";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        ServerGameData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CurrentTaskDetailMap != null && __isset.currentTaskDetailMap) {
        field.Name = "currentTaskDetailMap";
        field.Type = TType.Map;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          // The outer header declares int keys, map values and the outer Count, and the reader
          // relies on that Count to know how many entries follow. The dictionary must not change
          // while this loop runs, or the header would disagree with what is written.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, CurrentTaskDetailMap.Count));
          foreach (int _iter52 in CurrentTaskDetailMap.Keys)
          {
            oprot.WriteI32(_iter52);
            {
              // Each outer key gets its own inner header. For example, {5:{1:a,2:b}} writes outer
              // count 1, key 5, inner count 2, then key 1 with a, key 2 with b, inner end, outer
              // end. Entries follow the dictionary's enumeration order, not sorted key order.
              oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, CurrentTaskDetailMap[_iter52].Count));
              foreach (int _iter53 in CurrentTaskDetailMap[_iter52].Keys)
              {
                oprot.WriteI32(_iter53);
                // A null TaskDetail value would throw here, because only the outer dictionary is
                // null-checked.
                CurrentTaskDetailMap[_iter52][_iter53].Write(oprot);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PublishGuild != null && __isset.publishGuild) {
        field.Name = "publishGuild";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        PublishGuild.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ProclaimList != null && __isset.proclaimList) {
        field.Name = "proclaimList";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries Count, so elements are written in list order and read back in
          // the same order. A null element would throw when Write is called on it.
          oprot.WriteListBegin(new TList(TType.Struct, ProclaimList.Count));
          foreach (ProclaimInfo _iter54 in ProclaimList)
          {
            _iter54.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GiftPackages != null && __isset.giftPackages) {
        field.Name = "giftPackages";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        GiftPackages.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DiscountInfo != null && __isset.discountInfo) {
        field.Name = "discountInfo";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        DiscountInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Inform != null && __isset.inform) {
        field.Name = "inform";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        Inform.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.dailyAwardSecondRemain) {
        field.Name = "dailyAwardSecondRemain";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DailyAwardSecondRemain);
        oprot.WriteFieldEnd();
      }
      if (RacingReminder != null && __isset.racingReminder) {
        field.Name = "racingReminder";
        field.Type = TType.Map;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, RacingReminder.Count));
          foreach (int _iter55 in RacingReminder.Keys)
          {
            oprot.WriteI32(_iter55);
            {
              // Inner keys are declared as Byte to match Read's ReadByte. Each key is then written
              // with WriteByte before its struct.
              oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, RacingReminder[_iter55].Count));
              foreach (byte _iter56 in RacingReminder[_iter55].Keys)
              {
                oprot.WriteByte(_iter56);
                RacingReminder[_iter55][_iter56].Write(oprot);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Bools follow the same flag-only rule as ints. An unset false is omitted, and the reader
      // then keeps its own prior value.
      if (__isset.hasUserSort) {
        field.Name = "hasUserSort";
        field.Type = TType.Bool;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasUserSort);
        oprot.WriteFieldEnd();
      }
      if (__isset.hasGuildSort) {
        field.Name = "hasGuildSort";
        field.Type = TType.Bool;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HasGuildSort);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends Read's loop on the other side. Without it the reader would
      // treat the next bytes as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every field whether or not its flag is set, so unset ints show 0 and unset bools show
    /// False. Null structs print as &lt;null&gt;.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ResponseInit(");
      __sb.Append("User: ");
      __sb.Append(User== null ? "<null>" : User.ToString());
      __sb.Append(",Garage: ");
      __sb.Append(Garage== null ? "<null>" : Garage.ToString());
      __sb.Append(",Training: ");
      __sb.Append(Training== null ? "<null>" : Training.ToString());
      __sb.Append(",OilRecoverPeriod: ");
      __sb.Append(OilRecoverPeriod);
      __sb.Append(",OilRemainRecoverTime: ");
      __sb.Append(OilRemainRecoverTime);
      __sb.Append(",GuildInfo: ");
      __sb.Append(GuildInfo== null ? "<null>" : GuildInfo.ToString());
      __sb.Append(",ServerGameData: ");
      __sb.Append(ServerGameData== null ? "<null>" : ServerGameData.ToString());
      __sb.Append(",CurrentTaskDetailMap: ");
      // The dictionaries and the list are passed to Append as objects, which uses their ToString.
      // For Dictionary and List that gives the type name rather than the entries, and a null
      // collection appends nothing.
      __sb.Append(CurrentTaskDetailMap);
      __sb.Append(",PublishGuild: ");
      __sb.Append(PublishGuild== null ? "<null>" : PublishGuild.ToString());
      __sb.Append(",ProclaimList: ");
      __sb.Append(ProclaimList);
      __sb.Append(",GiftPackages: ");
      __sb.Append(GiftPackages== null ? "<null>" : GiftPackages.ToString());
      __sb.Append(",DiscountInfo: ");
      __sb.Append(DiscountInfo== null ? "<null>" : DiscountInfo.ToString());
      __sb.Append(",Inform: ");
      __sb.Append(Inform== null ? "<null>" : Inform.ToString());
      __sb.Append(",DailyAwardSecondRemain: ");
      __sb.Append(DailyAwardSecondRemain);
      __sb.Append(",RacingReminder: ");
      __sb.Append(RacingReminder);
      __sb.Append(",HasUserSort: ");
      __sb.Append(HasUserSort);
      __sb.Append(",HasGuildSort: ");
      __sb.Append(HasGuildSort);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
