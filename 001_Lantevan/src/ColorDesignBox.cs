/*
 * Shows a scrolling row of color swatches, one per ColorItemSetting, and moves a single shared
 * selection frame onto the swatch the user picks. Show activates the box, builds a
 * DesignColorItemView per setting inside the landscape list and slides the box in. When the slide
 * finishes, OnShowEnd parks the frame on the swatch equal to CustomizeOrderRecoder.NewColor. Taps
 * go through Select, which hands the index and its setting to delegateOnItemSelected subscribers.
 * Hide slides the box, and OnHideComplete takes the frame back before destroying every swatch, so
 * the next Show starts from an empty list; _itemList and _entityList are read by the same index
 * throughout.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;

// "客製化顏色的 UIBox 操作"
// 此物件自帶所有色彩的客製化色板讓使用者挑選。
public class ColorDesignBox : BaseMonoBehaviour {
    /// <summary>
    /// Instantiated once per setting by CreateColorItem, and its root must carry a
    /// DesignColorItemView, since that component is fetched and used without a null check.
    /// </summary>
    public GameObject ColorItemPrefab;

    // 顏色條目框架的設定。有檢查符號是否出現 與 自身顏色兩個參數。
    public class ColorItemSetting{
        /// <summary>
        /// Copied onto the swatch's Color; OnShowEnd, SelectedFrameGoBack and ConfirmDesignColor
        /// later find swatches by comparing against this value with Color equality.
        /// </summary>
        public Color c;
        public PurchaseType PriceType;
        public int ExchangeDiamond;
        
        // 檢查符號是否已經出現。
        public bool checkmarkStatus;
    }

    #region methods

    // <summary>
    // 設定箭頭條目的框架。
    // </summary>
    void Awake(){
        // 互動事件設定。
        landscapeList.GetComponent<UILandscapeListDefalutController>().delegateOnMoveStart += ( TouchWrapper t ) => {
            // When the list starts moving, the swatch last pressed down is sent NotifyUp with the
            // same touch, so a press that turns into a drag is ended on that swatch.
            if( _currentTouchObject != null ){
                _currentTouchObject.touchableObject.NotifyUp( t );
            }
        };

        // 把整個框寫死只能等待輸入。
        touchAreaObject.SetDownEvent( () => {
            return true;
        });
    }

    void Start () {
    }

    // <summary>
    // create and register design box objects.列出所有的設計選項。
    // </summary>
    void CreateColorLabelList( List<ColorItemSetting> list ){
        // Held by reference, not copied, so checkmarkStatus changes made by ConfirmDesignColor are
        // seen by whoever owns the list.
        _entityList = list;
        float moveAmount = 106 * ( list.Count - 1 );

        #region create side box in different color.
        // Swatches are built in list order, so swatch i in _itemList and in the landscape list
        // pairs with setting i.
        for( int i = 0; i < list.Count; i++ ){
            DesignColorItemView item = CreateColorItem( list[i] );
            // The loop variable is copied because a for loop shares one i across iterations;
            // capturing i directly would make every swatch call Select(list.Count) once the loop
            // ends.
            int index = i;

            // 顏色條目的互動,覆蓋原先 Design Anchor 滑過時的 放大功能。
            item.touchableObject.SetDownEvent( ()=>{
                // Records the pressed swatch so the move-start handler set in Awake can find it
                // while the press is still open.
                _currentTouchObject = item;
                return false;
            });

            // 顏色條目的互動,
            item.touchableObject.SetClickEvent( ()=>{
                // Clicks reuse Select with the captured index, so a tap takes the same path as an
                // outside call.
                Select( index );
            });

            item.touchableObject.SetUpEvent( ()=>{
                // Clears the record only if it still points at this swatch, so an up on one swatch
                // cannot erase a newer press on another.
                if( _currentTouchObject == item ) _currentTouchObject = null;
            });

            #region item transform setting
            // reset transform parent.
            item.transform.parent = landscapeList.transform;
                
            // transform init offset.
            item.transform.localPosition = new Vector3 ( 0.0f, 0.0f, 9.0f );
            #endregion

            // add item.
            landscapeList.container.AddItem( item );
            
            // change layer to target layer.
            OperatorUtil.SetLayer( item.transform, LayerMask.NameToLayer( "GameUI" ) );

            // save default design color label.
            _itemList.Add( item );
        }
        #endregion
    }

    // select design color
    public void Select( int index ){
        // move check mark to selected item.
        _selectedFrame.transform.parent = _itemList[index].transform;            
        // The frame is reparented first, so this local offset is relative to the chosen swatch; -2
        // on z is the same offset OnShowEnd and SelectedFrameGoBack use.
        _selectedFrame.transform.localPosition = new Vector3( 0.0f, 0.0f, -2.0f );
        AudioController.Play( "painting" ); // play clip.


        // The index must be valid for both _itemList and _entityList; there is no range check, so
        // an index past the built swatches throws from the list indexer.
        if( delegateOnItemSelected != null ){
            // notice Design Anchor.
            delegateOnItemSelected( index, _entityList[ index ] );
        }
    }
    
    /// <summary>
    /// Raised by every Select, tap-driven or not, with the index and its ColorItemSetting; NewColor
    /// is not changed here, so subscribers decide what to record.
    /// </summary>
    public event System.Action<int, ColorItemSetting> delegateOnItemSelected;

    DesignColorItemView CreateColorItem( ColorItemSetting entity ){
        GameObject obj = GameObject.Instantiate ( ColorItemPrefab ) as GameObject;
        // Created under this box first, then reparented into the landscape list by
        // CreateColorLabelList.
        obj.transform.parent = transform;
        obj.transform.localPosition = Vector3.zero;
        DesignColorItemView item = obj.GetComponent<DesignColorItemView>();
        // Tints the swatch; this is the value later matched against NewColor and against
        // ConfirmDesignColor's argument.
        item.Color = entity.c;

        // it will be touched by touch area.
        item.touchableObject.IsTouchEnable = true;

        // object current touch area.
        item.touchableObject.touchableBoundsRect = new Rect( -50.0f, -20.0f, 100.0f, 40.0f );
        
        // set item's checkmark.
        item.checkmarkActive = entity.checkmarkStatus;        // checkmark default display.

        return item;
    }
    
    // show completed callback.
    void OnShowEnd(){                                                                                       
        // update landscape list gesture area.                                                              
        landscapeList.container.UpdateChildrensTouchClipBounds();                                           

        // The frame was hidden and zero-scaled by Show; it reappears only after the slide-in.
        _selectedFrame.gameObject.SetActive( true );
        // defaultly set check mark to point at head sprite item.
        if( _itemList.Count == 0 ){
            // With no swatches, only the offset is set and the frame keeps whatever parent it had.
            _selectedFrame.transform.localPosition = new Vector3( 0.0f, 0.0f, -2.0f );
        }else{
            // There is no break, so when several swatches equal NewColor the frame ends on the
            // last one; when none match it stays on its previous parent.
            for( int i = 0; i < _itemList.Count; ++i ){
                if( _itemList[i].Color == CustomizeOrderRecoder.NewColor ){
                    _selectedFrame.transform.parent = _itemList[i].transform;
                    _selectedFrame.transform.localPosition = new Vector3( 0.0f, 0.0f, -2.0f );
                }
            }
        }
        
        // Grows the frame to full size over a third of the show time, for example 0.3 / 3 = 0.1
        // seconds.
        iTween.ScaleTo ( _selectedFrame.gameObject, iTween.Hash( "islocal", true,
                                                                 "scale", new Vector3( 1.0f, 1.0f, 1.0f ),
                                                                 "easetype", iTween.EaseType.linear,
                                                                 "time", HideShowTimeSeconds / 3.0f ));
    }

    // <summary>
    // show design box.
    // </summary>
    public void Show( List<ColorItemSetting> entityList )                                                        
    {                                                                                                       
        gameObject.SetActive( true );                                                                       
        // Zeroing and hiding the frame here keeps it off any swatch during the slide; OnShowEnd
        // reveals and grows it.
        _selectedFrame.transform.localScale = new Vector3( 0.0f, 0.0f, 1.0f );
        _selectedFrame.gameObject.SetActive( false );
        // Swatches are appended to _itemList while _entityList is replaced, so Show must follow a
        // completed Hide, which clears _itemList, or indices stop lining up.
        CreateColorLabelList( entityList );                                                                 
        Vector3 moveTo = new Vector3( 0.0f, 85.0f, -1.0f );                                                  
        // iTween delivers oncomplete by name as a message to this GameObject, which is how the
        // private OnShowEnd gets called.
        iTween.MoveTo( gameObject, iTween.Hash( "islocal", true,                                            
                                                "position", moveTo,   
                                                "time", HideShowTimeSeconds, 
                                                "oncomplete", "OnShowEnd" ) );                        
    }

    // <summary>
    // hide design box.
    // </summary>
    public void Hide(){
        Vector3 moveTo = new Vector3( 0.0f, 85.0f, -1.0f );  
        
        // OnHideComplete runs only when this tween finishes; until then the swatches and lists
        // stay in place.
        iTween.MoveTo( gameObject, iTween.Hash( "islocal", true, 
                                                "position", moveTo, 
                                                "time", HideShowTimeSeconds, 
                                                "oncomplete", "OnHideComplete" ) );
    }

    // hide completed callback.
    void OnHideComplete(){                                                                                  
        // switch frame's role.
        _selectedFrame.transform.parent = transform;                                                                       
        // destory all.
        for( int i = 0; i < _itemList.Count; i++ ){                                                         
            // The frame was moved back to the box just before, because destroying a swatch still
            // holding it would destroy the frame as its child.
            Object.Destroy( _itemList[i].gameObject );                                                      
        }                                                                                                   
        // clear item list in order to refresh list time by time.                                           
        _itemList.Clear();                                                                                  
        // clear proxy list container.                                                                      
        landscapeList.container.RemoveAll();
        // Deactivated last, leaving the box ready for the next Show to reactivate it.
        gameObject.SetActive( false );
    }

    // 由外部呼叫的方法。當訂單被取消時, 必須要讓選取的顏色框回去。
    public void SelectedFrameGoBack(){
        // 回復到上次選取之處。
        for( int i = 0; i < _itemList.Count; ++i ){
            // Called after NewColor has been restored; it uses the same match as OnShowEnd, and
            // with no match the frame stays where it is.
            if( _itemList[i].Color == CustomizeOrderRecoder.NewColor ){
                _selectedFrame.transform.parent = _itemList[i].transform;
                _selectedFrame.transform.localPosition = new Vector3( 0.0f, 0.0f, -2.0f );
            }
        }
    }

    // <summary>
    // confirm design product,change button to owned status.確認設計顏色訂單時。如果需要的話將使用者擁有的顏色打鉤。
    // </summary>   
    public void ConfirmDesignColor( Color c ){
        // find corresponding item.
        for( int i = 0; i < _itemList.Count; ++i ){
            // Stops at the first equal swatch and mirrors the checkmark into the same-index
            // setting, so it persists if that list is passed to Show again.
            if( _itemList[i].Color == c ){
                _itemList[i].checkmarkActive = true;
                _entityList[i].checkmarkStatus = true;
                break;
            }
        }
    }
    #endregion

    #region internal data
    // design items
    private List<DesignColorItemView> _itemList = new List<DesignColorItemView>();

    // current entity that touched.有些顏色是初始就被客戶用於的 也有可能需要價錢購買。
    [SerializeField] Sprite _selectedFrame;
    private List<ColorItemSetting> _entityList;
    [SerializeField] UILandscapeList landscapeList;

    [SerializeField] TouchableObject touchAreaObject;               // touch area UI component.
    /// <summary>
    /// Set by a swatch's down handler, cleared by its up handler, and read by the list's move-start
    /// handler.
    /// </summary>
    DesignColorItemView _currentTouchObject;                         // current touch object.
    #endregion

    #region property data

    // show or hide time.
    private float initItemInterval = 0.3f;
    /// <summary>
    /// Duration of the slide in both Show and Hide, and the base of the frame's grow time in
    /// OnShowEnd.
    /// </summary>
    private float HideShowTimeSeconds = 0.3f;

    #endregion
}
