/*
 * Maps three Thrift message classes to the indices 1, 2 and 3 and converts messages to and from
 * bytes with the compact protocol. getIndex and create share that numbering, and
 * MessageCracker.dispatch uses the same case numbers, so an index change has to be made in all
 * three places. serialize and create are inverse operations over a MemoryStream.
 */
using System.IO;
using Thrift.Transport;
using Thrift.Protocol;
using Lantevan.common;

namespace com.lantevan.message.common{
    public class MessageFactory : BrariRio.ClientAPI.IGameMessageFactory
    {
        private System.Collections.Generic.Dictionary<string, short> type2index = new System.Collections.Generic.Dictionary<string, short>();
        public MessageFactory()
        {

            add(1, "Lantevan.common.AssetBean");
            add(2, "Lantevan.common.AssetVersionInfo");
            add(3, "Lantevan.common.QuartzJob");
        }

        private void add(short index, string type)
        {
            type2index.Add(type, index);
        }

        public short getIndex(TBase messageObj)
        {
            // GetType().ToString() yields the namespace-qualified name, for example
            // "Lantevan.common.QuartzJob", which is why the constructor registers names with their
            // namespace.
            string type = messageObj.GetType().ToString();
            if (type2index.ContainsKey(type))
            {
                return type2index[type];
            }

            return -1;
        }

        public byte[] serialize(TBase messageObj)
        {
            MemoryStream ms = new MemoryStream();
            TProtocol m_oprot = new TCompactProtocol(new TStreamTransport(ms, ms));
            messageObj.Write(m_oprot);
            return ms.ToArray();
        }

        public TBase create(int index, byte[] bytes)
        {
            TBase messageObj = null;
            MemoryStream ms = new MemoryStream(bytes);
            TProtocol m_iprot_ = new TCompactProtocol(new TStreamTransport(ms, ms)); ;
            switch (index)
            {

	             case 1:
                        messageObj = new Lantevan.common.AssetBean();
	                break;
	             case 2:
                        messageObj = new Lantevan.common.AssetVersionInfo();
	                break;
	             case 3:
                        messageObj = new Lantevan.common.QuartzJob();
	                break;
         	// An unknown index returns null without reading the bytes.
         	default:
	                messageObj = null;
	                break;

            }

            if (messageObj != null)
            {
                messageObj.Read(m_iprot_);
            }

            return messageObj;
        }
    }
}
