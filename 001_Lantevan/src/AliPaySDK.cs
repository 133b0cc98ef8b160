/*
 * Builds the five strings for a payment of one in-app item and passes them to AliPayAndroid.Pay
 * after logging the purchase start. The URL carries the user and item IDs. Subject and body use
 * one wording when item.Type is 0 and another for any other value. The trade number comes from the
 * local clock.
 */
using System;
using Lantevan.JallaBex.Protocol.Common;

public class AliPaySDK
{
    public static void Pay(IAPItem item)
    {
        DataAnalysis.LogStartIAP(item);
        
        string url = "http://pay.example:7878/com.lantevan.jallabex?ft_ls_uid=" + UserProfile.userID 
            + "&ft_ls_iapitem_id=" + item.Id;
        // Two decimals with a point in every culture, e.g. 6 gives "6.00".
        string price = ((float)item.Price)
                .ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
        string subject;
        if(item.Type == 0)
        {
            subject = "极速光影_充值游戏货币_" + price + "元";
        }
        else
        {
            subject = "极速光影_充值游戏金币_" + price + "元";
        }
        
        string body;
        if(item.Type == 0)
        {
            // The product is cast to int, so any fraction is dropped: a BaseAmount of 100 with a
            // Multiplier of 1.5 gives 150.
            body = "极速光影_游戏货币_加" + (int)(item.BaseAmount * item.Multiplier);
        }
        else
        {
            body = "极速光影_游戏金币_加" + (int)(item.BaseAmount * item.Multiplier);
        }
        AliPayAndroid.Pay(url, subject, body, price, GetOutTradeNo());
    }
    
    /// <summary>
    /// 交易号没有特别的要求
    /// </summary>
    /// <returns>
    /// 交易号
    /// </returns>
    private static string GetOutTradeNo()
    {
        string strOutTradeNo = "FT_LS_";
        DateTime currentTime = DateTime.Now;

        strOutTradeNo += "Android_";
        // The result is "FT_LS_Android_" followed by 18 digits, down to ten-thousandths of a
        // second, built with invariant formatting so the digits do not depend on the device
        // locale.
        strOutTradeNo += currentTime.ToString("yyyyMMddHHmmssffff", System.Globalization.DateTimeFormatInfo.InvariantInfo);

        return strOutTradeNo;
    }
}
