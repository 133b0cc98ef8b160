/*
 * Holds the customization order in progress as static state: a committed and a pending value for
 * color, decal and license text, plus three price amounts each tagged with a currency type.
 * Assigning NewColor, NewDecal or NewLicense raises its event only when the value actually
 * changes. RecordOlderStatus and RecordLicenseStatus seed both sides without raising events; the
 * Done methods copy pending into committed, and the Restore methods push committed back through
 * the setters so observers hear the rollback. The Is...Modified flags and the two price sums all
 * read this same shared state.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

// 紀錄使用者美工訂單客製化內容.
public static class CustomizeOrderRecoder
{
    #region 顏色的 Delegate 相關內容
    // 這些 Delegate 的存在目的是用來 "觀察" 並通知外部更新。
    // 無論是 設計草稿 或是 訂單。
    #region 顏色的 Delegate

    private static Color _oldColor;
    private static Color _newColor;
    public static Color NewColor{
        get{
            return _newColor;
        }
        set{
            if( _newColor == value ) return;        // 不斷地重新設定相同的顏色會讓觀察者不斷地被通知而更新.不如早退。
            _newColor = value;
            if( delegateOnNewColorUpdate != null ) delegateOnNewColorUpdate( value );
        }
    }

    public static event System.Action<Color> delegateOnNewColorUpdate;
    public static void RecordOlderStatus( Color c, int d ){
        _oldColor = c;
        _oldDecal = d; 
        
        // Backing fields are written directly, so seeding raises no update events and both
        // IsColorModified and IsDecalModified read false afterward.
        _newColor = _oldColor;      // 讓 新舊 顏色一致。
        _newDecal = _oldDecal;
    }
    #endregion

    #region 花色的 Delegate
    /// <summary>
    /// Each amount pairs with the type declared beside it; the price sums add an amount only under
    /// its own type.
    /// </summary>
    public static int ExchangeCoin;
    public static PurchaseType CoinType;

    public static int ExchangeCoinSecond;
    public static PurchaseType CoinTypeSecond;


    public static int ExchangeCoinThird;
    public static PurchaseType CoinTypeThird;

    private static int _oldDecal;
    private static int _newDecal;
    public static int NewDecal{
        get{
            return _newDecal;
        }
        set{
            if( _newDecal == value ) return;
            _newDecal = value;
            if( delegateOnNewDecalUpdate != null ) delegateOnNewDecalUpdate( value );
        }
    }

    public static event System.Action<int> delegateOnNewDecalUpdate;    
    #endregion

    #region 車牌文字的 Delegate

    public static string _beOrderedLicense;
    public static string _newLicense;
    // The plate price the licence page shows, in gold.
    public static int LicensePrice;

    public static string NewLicense{
        get { return _newLicense; }
        set { 
            if( _newLicense == value ) return;
            _newLicense = value;
            if( delegateOnNewLicenseUpdate != null ) delegateOnNewLicenseUpdate( value );
        }
    }

    public static event System.Action<string> delegateOnNewLicenseUpdate;

    public static void RecordLicenseStatus( string s ){
        _beOrderedLicense = s;
        // Like RecordOlderStatus, this bypasses NewLicense, so no event fires and
        // IsLicenseModified reads false.
        _newLicense = s;
    }

    #endregion

    public static event System.Action<Color, int> delegateOnColorAndDecalDone;
    #endregion
    

    #region Methods 

    public static void DoneColorAndDecal(){
        // The pending values do not change here, so only the combined color-and-decal event fires.
        _oldColor = _newColor;
        _oldDecal = _newDecal;
        if( delegateOnColorAndDecalDone != null ) delegateOnColorAndDecalDone( _newColor, _newDecal );
    }

    public static void DoneLicense(){
        _beOrderedLicense = _newLicense;
    }

    public static void RestoreColorAndDecal(){
        RestoreColor();
        RestoreDecal();
    }

    public static void RestoreColor(){
        // Goes through the setter, so the color event fires only if the pending color differed;
        // the amount is zeroed but CoinType is kept.
        NewColor = _oldColor;
        ExchangeCoin = 0;
    }

    public static void RestoreDecal(){
        NewDecal = _oldDecal;
        // ExchangeCoinThird is left as is by both restore methods.
        ExchangeCoinSecond = 0;
    }

    public static void RestoreLicenseText(){
        NewLicense = _beOrderedLicense;
    }

    public static bool IsColorModified{
        get { return _oldColor != NewColor; }
    }
    
    public static bool IsDecalModified{
        get{ return _oldDecal != NewDecal; }
    }

    public static bool IsLicenseModified{
        get { return _beOrderedLicense != _newLicense; }
    }
    #endregion

    #region 顏色與花色的交易需求
    public static int ReqGoldPrice{
        get {
            int returnValue = 0;
            // Example: Gold 30 first, Dollar 5 second, Gold 10 third gives 40 here and 5 from
            // ReqDollarPrice; a slot with any other type adds to neither.
            if( CoinType == PurchaseType.Gold ){
                returnValue += ExchangeCoin;
            }
            if( CoinTypeSecond == PurchaseType.Gold ){
                returnValue += ExchangeCoinSecond;
            }
            if( CoinTypeThird == PurchaseType.Gold ){
                returnValue += ExchangeCoinThird;
            }
            return returnValue;
        }
    }

    // 計算出以法幣成交時用法幣計算的售價。
    public static int ReqDollarPrice{
        get {
            int returnValue = 0;
            if( CoinType == PurchaseType.Dollar ){
                returnValue += ExchangeCoin;
            }
            if( CoinTypeSecond == PurchaseType.Dollar ){
                returnValue += ExchangeCoinSecond;
            }
            if( CoinTypeThird == PurchaseType.Dollar ){
                returnValue += ExchangeCoinThird;
            }
            return returnValue;
        }
    }
    #endregion
}
