/*
 * Forwards a payment request to a Java plugin class through Unity's Android bridge. The class
 * handle is created on the first call and reused by every later call.
 */
using UnityEngine;

public class AliPayAndroid
{
    private static AndroidJavaClass clazz;
    public static void Pay(string url, string subject, string body, string price, string outTradeNo)
    {
        if(clazz == null)
        {
            clazz = new AndroidJavaClass("com.lantevan.unityalipayplugin.UnityAliPayPlugin");
        }
        clazz.CallStatic("pay", new object[]{url, subject, body, price, outTradeNo});
    }
}
