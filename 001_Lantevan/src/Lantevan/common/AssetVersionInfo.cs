/*
 * Wraps a map from string keys to AssetBean and serializes it as Thrift field 1, a map from string
 * to struct. Read builds a new dictionary and lets each AssetBean read its own struct from the
 * same protocol, and Write does the reverse, so the two classes must keep their Read and Write
 * methods symmetric.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


namespace Lantevan.common
{
  /// <summary>
  /// 资源版本信息
  /// </summary>
  [Serializable]
  public class AssetVersionInfo : TBase
  {
    private Dictionary<string, AssetBean> _assetMap;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool assetMap;
    }

    /// <summary>
    /// 资源list
    /// </summary>
    public Dictionary<string, AssetBean> AssetMap
    {
      get
      {
        return _assetMap;
      }
      set
      {
        __isset.assetMap = true;
        this._assetMap = value;
      }
    }

    public void Read(TProtocol iprot)
    {

      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Map)
            {
              {
                // Assigning through the property marks the field present and replaces any earlier
                // map before any entries are read. A map of zero entries on the wire yields an
                // empty dictionary.
                AssetMap = new Dictionary<string, AssetBean>();
                TMap _map1 = iprot.ReadMapBegin();
                for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  string _key3;
                  AssetBean _val4;
                  _key3 = iprot.ReadString();
                  _val4 = new AssetBean();
                  _val4.Read(iprot);
                  // Indexer assignment means a repeated key keeps its last value instead of
                  // throwing.
                  AssetMap[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("AssetVersionInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (AssetMap != null && __isset.assetMap)
      {
        field.Name = "assetMap";
        field.Type = TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The entry count is written before the entries, so the dictionary must not change while
          // the loop runs.
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, AssetMap.Count));
          foreach (string _iter5 in AssetMap.Keys)
          {
            oprot.WriteString(_iter5);
            // Each value writes its own struct, so a null entry throws NullReferenceException at
            // this point.
            AssetMap[_iter5].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString()
    {
      StringBuilder __sb = new StringBuilder("AssetVersionInfo(");
      __sb.Append("AssetMap: ");
      // Appending a Dictionary uses its default ToString, which prints the type name and not the
      // entries.
      __sb.Append(this.AssetMap);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
