/*
 * Converts Thrift objects to and from byte arrays, as JSON in one class and as compact binary in
 * the other. Each method wraps a MemoryStream in a TStreamTransport, puts the protocol on top, and
 * lets the object read or write itself through it.
 */
using System.IO;
using Thrift.Protocol;
using Thrift.Transport;

namespace BrariRio.thrift
{
    /// <summary>
    /// 序列化/反序列化 json 数据
    /// </summary>
    public static class JSonMarshaller
    {
        /// <summary>
        /// 从 json bytes[] 反序列化出类型为 T 的对象
        /// </summary>
        public static T deserialize<T>(byte[] data) where T : TBase, new()
        {
            MemoryStream buffer = new MemoryStream(data);
            TProtocol tProtocol = new TJSONProtocol(new TStreamTransport(buffer, buffer));
            // default(T) is null for reference types, so a new T is built; a struct T starts from
            // its default value.
            T tMessageBase = default(T) != null ? default(T) : new T();
            tMessageBase.Read(tProtocol);
            return tMessageBase;
        }

        /// <summary>
        /// 对对象序列化为 json bytes[]
        /// </summary>
        public static byte[] serialize<T>(T obj) where T : TBase
        {
            MemoryStream buffer = new MemoryStream();
            TProtocol tProtocol = new TJSONProtocol(new TStreamTransport(buffer, buffer));
            obj.Write(tProtocol);
            // ToArray returns every byte written, whatever the stream position.
            return buffer.ToArray();
        }
    }


    /// <summary>
    /// 序列化/反序列化 thrift compact
    /// </summary>
    public static class CompactMarshaller
    {
        public static T deserialize<T>(byte[] data) where T : TBase, new()
        {
            MemoryStream buffer = new MemoryStream(data);
            // The data must be compact-encoded; JSON bytes from JSonMarshaller will not parse
            // here.
            TProtocol tProtocol = new TCompactProtocol(new TStreamTransport(buffer, buffer));
            T tMessageBase = default(T) != null ? default(T) : new T();
            tMessageBase.Read(tProtocol);
            return tMessageBase;
        }

        public static byte[] serialize<T>(T obj) where T : TBase
        {
            MemoryStream buffer = new MemoryStream();
            TProtocol tProtocol = new TCompactProtocol(new TStreamTransport(buffer, buffer));
            obj.Write(tProtocol);
            return buffer.ToArray();
        }
    }

}
