/*
 * Routes a decoded Thrift message to a typed handler: dispatch asks the factory for the message's
 * index, casts the object to the class that goes with that index and calls the matching onMessage
 * overload. The overloads do nothing here, so any behaviour comes from a subclass that overrides
 * them.
 */
using Thrift.Protocol;
using BrariRio.ClientAPI;
namespace com.lantevan.message.common
{
    public class MessageCracker : IGameMessageCracker
    {
        private IGameMessageFactory factory;
        public MessageCracker(IGameMessageFactory f)
        {
            factory = f;
        }

        public void dispatch(TBase messageObj, object sender)
        {
            int index = factory.getIndex(messageObj);
            switch (index)
            {

	             case 1:
		            Lantevan.common.AssetBean assetBean = (Lantevan.common.AssetBean)messageObj;
		            onMessage(assetBean, sender);
	                break;
	             case 2:
		            Lantevan.common.AssetVersionInfo versionInfo = (Lantevan.common.AssetVersionInfo)messageObj;
		            onMessage(versionInfo, sender);
	                break;
	             case 3:
		            Lantevan.common.QuartzJob quartzJob = (Lantevan.common.QuartzJob)messageObj;
		            onMessage(quartzJob, sender);
	                break;
         	// Any index other than 1 to 3, such as the -1 MessageFactory returns for unknown
         	// types, ends here and the message is dropped without error.
         	default:
                       break;
            }
        }

	     public virtual void onMessage(Lantevan.common.AssetBean m_a, object sender)
	     {
	
	     }
	     public virtual void onMessage(Lantevan.common.AssetVersionInfo m_a, object sender)
	     {
	
	     }
	     public virtual void onMessage(Lantevan.common.QuartzJob m_a, object sender)
	     {
	
	     }
    }
}
