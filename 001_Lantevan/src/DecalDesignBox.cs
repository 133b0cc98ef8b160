using UnityEngine;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;

// 由選項產生的 box 描述。
public class DecalDesignBox : BaseMonoBehaviour {
    public GameObject DecalItemPrefab;

    // decal item 選項
    public class DecalItemSetting{
        public int DecalID;
        public PurchaseType PriceType;
        public int ExchangeDiamond;  
        public double DiscountRate = 1.0;
        public bool OwnedStatus;
        public int HotIndex;
        public int RarityIndex;
    }

    // 具體操作方式
    #region methods

    
    // 設定箭頭條目的框架。
    void Awake(){
        // 互動事件設定。
        landscapeList.GetComponent<UILandscapeListDefalutController>().delegateOnMoveStart += ( TouchWrapper t ) => {
            if( _currentTouchObject != null ){
                _currentTouchObject.touchableObject.NotifyUp( t );
            }
        };

        // 把整個框寫死只能等待輸入。
        _touchAreaObject.SetDownEvent( () => {
            return true;
        });
    }

    void Start () {
        // The box is parked off-screen and disabled until Show slides it in.
        transform.localPosition = new Vector3 ( 0.0f, -336.0f, -1.0f );        
        gameObject.SetActive( false );
    }

    // <summary>
    // create and register design box objects.列出所有的設計選項。
    // </summary>
    void CreateDecalLabelList( List<DecalItemSetting> list ){
        _entityList = list;
        float moveAmount = 106 * ( list.Count - 1 );

        // create side box in different color.
        for( int i = 0; i < list.Count; i++ ){
            DesignDecalItemView item = CreateDecalItem( list[i] );
            int index = i;
            
            // 切下鎖的動作。讓讓 LandscapeList 的 下滑處理能處理
            item.touchableObject.SetDownEvent( ()=>{
                _currentTouchObject = item;
                // Returns false so the list's drag handling still receives the press, as in
                // ColorDesignBox.
                return false;
            });

            item.touchableObject.SetClickEvent( ()=>{
                Select( index );
            });

            item.touchableObject.SetUpEvent( ()=>{
                if( _currentTouchObject == item ) _currentTouchObject = null;
            });

            // 矯正轉換. 
            item.transform.parent = landscapeList.transform;
            item.transform.localPosition = new Vector3 ( 0.0f, 0.0f, 9.0f );

            // add item.
            landscapeList.container.AddItem( item );
            
            // change layer to target layer.
            OperatorUtil.SetLayer( item.transform,  LayerMask.NameToLayer( "GameUI" ) );

            // save default design color label.
            _itemList.Add( item );
        }
    }

    // 選擇樣式。
    public void Select( int index ){
        // 回傳 DecalItemSetting 的內容。
        float moveAmount = 100 * ( _itemList.Count - 1 );
        DesignDecalItemView selectedItem = _itemList[ index ];

        // confirm selected frame's special status.
        if( ! _selectedFrame.gameObject.activeSelf ){
            // The frame may still be hidden at scale zero when no item matched on show. It is
            // revealed at full scale here with no animation.
            _selectedFrame.gameObject.SetActive( true );
            _selectedFrame.transform.localScale = Vector3.one;
        }
        // move frame to item.
        _selectedFrame.transform.parent = selectedItem.transform;
        _selectedFrame.transform.localPosition = new Vector3( 0.0f, 0.0f, -3.0f );

        // hide last selected item's genie.
        if( _lastSelectedItem != null && _lastSelectedItem != selectedItem ){
            _lastSelectedItem.UnSelected();
        }

        // show current item's genie.
        selectedItem.Selected();

        _lastSelectedItem = selectedItem;

        if( delegateOnItemSelected != null ){           // notify anchor to update price and so on in label
            delegateOnItemSelected( index, _entityList[ index ] );
        }

        AudioController.Play( "painting" );
    }

    public event System.Action<int, DecalItemSetting> delegateOnItemSelected;



    DesignDecalItemView CreateDecalItem( DecalItemSetting entity ){
        // create decal item.
        DesignDecalItemView item = ( GameObject.Instantiate ( DecalItemPrefab ) as GameObject ).GetComponent<DesignDecalItemView>();
        item.PackageID = entity.DecalID;
        item.transform.parent = transform;
        item.transform.localPosition = Vector3.zero;
        if( entity.OwnedStatus ){
            item.ItemStatus = DesignDecalItemView.Status.Owned;
        }else if( entity.DiscountRate < 1.0 ){
            item.ItemStatus = DesignDecalItemView.Status.Sale;
        }else{
            item.ItemStatus = DesignDecalItemView.Status.NotOwned;
        }

        return item;
    }
    
    private DesignDecalItemView _lastSelectedItem;
    

    // showed callback.
    void OnShowComplete(){
        // update landscape list gesture area.
        landscapeList.container.UpdateChildrensTouchClipBounds();

        _selectedFrame.gameObject.SetActive( true );
        
        // defaultly set check mark to point at head sprite item.
        if( _itemList.Count == 0 ){
            _selectedFrame.transform.localPosition = new Vector3( 0.0f, 0.0f, -3.0f );
        }else{
            // This flag records whether any item matches NewDecal. If none does, the frame stays
            // hidden and the scale animation is skipped.
            _isFrameActive = false;
            for( int i = 0; i < _itemList.Count; ++i ){
                if( _itemList[i].PackageID == CustomizeOrderRecoder.NewDecal ){
                    _selectedFrame.transform.parent = _itemList[i].transform;
                    _selectedFrame.transform.localPosition = new Vector3( 0.0f, 0.0f, -3.0f );
                    _itemList[i].Selected();
                    _lastSelectedItem = _itemList[i];
                    _isFrameActive = true;
                }
            }

            // 如果沒有任何符合的結果,那就回復原狀。
            if( ! _isFrameActive )
                _selectedFrame.gameObject.SetActive( false );
        }

        if( _isFrameActive ){
            iTween.ScaleTo ( _selectedFrame.gameObject, iTween.Hash( "islocal", true,
                                                                     "scale", new Vector3( 1.0f, 1.0f, 1.0f ),
                                                                     "easetype", iTween.EaseType.linear,
                                                                     "time", HideShowTimeSeconds / 3.0f ));  
        }
    }

    // <summary>
    // show design box.
    // </summary>
    public void Show( List<DecalItemSetting> entityList ){                                                                         // show args.
        gameObject.SetActive( true );
        _selectedFrame.transform.localScale = new Vector3( 0.0f, 0.0f, 1.0f );
        _selectedFrame.gameObject.SetActive( false );
        CreateDecalLabelList( entityList );
        // FitPosition adapts the slide target to the screen. Hide uses -378, below the -240
        // on-screen position.
        Vector3 moveTo = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition( new Vector3( 0.0f, -240.0f, -1.0f ) );   // screen end position.
        iTween.MoveTo( gameObject, iTween.Hash( "islocal", true,
                                                "position", moveTo,
                                                "time", HideShowTimeSeconds, 
                                                "oncomplete", "OnShowComplete" ) );                                // 動畫結束時會呼叫 OnShowComplete 事件，也就是 直接解鎖 並搬換父物件。
    }
    // hide complete callback.
    void OnHideComplete(){
        _selectedFrame.transform.parent = transform;
        // destory all.
        for( int i = 0; i < _itemList.Count; i++ ){
            Object.Destroy ( _itemList[i].gameObject );
        }
        // clear item list in order to refresh list time by time.
        _itemList.Clear();
        // clear proxy list container.
        landscapeList.container.RemoveAll();
        gameObject.SetActive ( false );

    }

    public void Hide(){
        Vector3 moveTo = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition( new Vector3( 0.0f, -378.0f, -1.0f ));  // screen out position.
        iTween.MoveTo ( gameObject, iTween.Hash( "islocal", true,
                                                 "position", moveTo,
                                                 "time", HideShowTimeSeconds,
                                                 "oncomplete", "OnHideComplete" ) );                         // 在動畫完成之後呼叫隱藏完成回呼。
    }
    
    // 由外部呼叫的方法。當訂單被取消時, 必須要讓選取的外觀框回去。
    public void SelectedFrameGoBack(){
        // 回復到上次選取之處。
        for( int i = 0; i < _itemList.Count; ++i ){
            // As in Select, the previously selected item is sent UnSelected before the new
            // one is marked.
            if( _itemList[i].PackageID == CustomizeOrderRecoder.NewDecal ){
                if( _lastSelectedItem != null && _lastSelectedItem != _itemList[i] ){
                    _lastSelectedItem.UnSelected();
                }
                _selectedFrame.transform.parent = _itemList[i].transform;
                _selectedFrame.transform.localPosition = new Vector3( 0.0f, 0.0f, -3.0f );
                _itemList[i].Selected();
                _lastSelectedItem = _itemList[i];
            }
        }
    }

    // <summary>
    // confirm design product,change button to owned status.
    // </summary>
    public void ConfirmDesignDecal( int tag ){
        // find corresponding item.
        for( int i = 0; i < _itemList.Count; ++i ){
            if( _itemList[i].PackageID == tag ){
                _itemList[i].ItemStatus = DesignDecalItemView.Status.Owned;
                // The entity is marked owned as well, so the item is created in the Owned state
                // the next time it is shown.
                _entityList[i].OwnedStatus = true;
                break;
            }
        }
    }
    
    #endregion

    #region internal data
    // design items
    private List<DesignDecalItemView> _itemList = new List<DesignDecalItemView>();
    
    // current entity that touched.
    [SerializeField] Sprite _selectedFrame;   
    private List<DecalItemSetting> _entityList;
    private bool _isFrameActive = false;
    [SerializeField] UILandscapeList landscapeList;

    [SerializeField] TouchableObject _touchAreaObject;               // touch area UI component.
    private DesignDecalItemView _currentTouchObject;                // current touch object.
    #endregion

    #region property data

    // show or hide time.
    private float initItemInterval = 0.3f;
    private float HideShowTimeSeconds = 0.3f;

    #endregion

}
