/*
 * Shows one decal choice: assigning PackageID starts an asynchronous load of that decal's image
 * behind a loading indicator, and assigning ItemStatus shows the owned checkmark, the discount
 * badge, or neither. Every ItemStatus assignment first clears both markers and both flags, so only
 * the chosen state remains.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol;
// Design 動畫 傳入之花色選項條目 View。
// No coupled with other View , and it will provide initialized Genie. 
public class DesignDecalItemView : UIContainerItem {
    public enum Status{
        Owned,
        NotOwned,
        Sale,
    }

    [SerializeField] Sprite _itemPrefab;
    [SerializeField] Sprite _ownedCheckMarkPrefab;
    [SerializeField] GameObject DiscountItemPrefab;
    [SerializeField] LoadingCircle _loading;

    public int PackageID{
        get {
            return _packageID;
        }
        set {
            _loading.Show();
            // The load callback can arrive after this view is destroyed; the null checks rely on
            // Unity's destroyed-object equality to skip it. _packageID is set at once, before the
            // image arrives, so lookups by PackageID match immediately.
            DecalManager.LoadDecalUIAsync( value, (TextureRegion t) =>{
                if( _loading != null){
                    _loading.Hide();
                }
                if( _itemPrefab == null){
                    return;
                }
                _itemPrefab.SetImageRegion(t);
            });
            _packageID = value;
        }
    }




    public bool isOwned{
        get { return _isOwned; }
    }

    public bool isSale{
        get { return _isSale; }
    }
    
    // Use this for initialization
    void Awake () {
        // Hidden on wake; only a PackageID assignment shows it.
        _loading.Hide();
    }

    public Status ItemStatus{
        set { 
            _ownedCheckMarkPrefab.gameObject.SetActive( false );
            DiscountItemPrefab.SetActive( false );
            _isOwned = false;
            _isSale = false;
            switch( value ){
                case Status.NotOwned:
                    break;
                case Status.Owned:
                    _ownedCheckMarkPrefab.gameObject.SetActive( true );
                    _isOwned = true;
                    break;
                case Status.Sale:
                    DiscountItemPrefab.SetActive( true );
                    _isSale = true;
                    break;

            }
        }
    }
    // change to magnify.
    public void Selected(){
    }

    // change to original scale.
    public void UnSelected(){
    }

    public override Vector2 vectorSize{
        get { return new Vector2 (100.0f, 100.0f); }   
    }
    
    /// <summary>
    /// Stays -1 until PackageID is assigned.
    /// </summary>
    private int _packageID = -1;
    private bool _isOwned = false;
    private bool _isSale = false;
}
