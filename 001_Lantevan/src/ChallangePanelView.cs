/*
 * Manages a three-tab challenge panel (Defense, Fight, History) that slides between y = 427 when
 * hidden and y = -55 when shown. Awake clones one selector per tab at x = -280 + 226 * i, which
 * gives -280, -54 and 172. Selecting a tab hides that selector and moves the shared TabIconObject
 * onto its x, showing the tab's icon and label. The static tag holds the last selected index, so
 * each Show reopens that tab.
 */
using UnityEngine;

public class ChallangePanelView : BaseMonoBehaviour
{
    /* Unity specific codes */
    public static int tag = 0;

    [SerializeField]
    private GameObject SelectorObject;

    [SerializeField]
    private TextureRegion[] SelectorIconRegions;

    [SerializeField]
    public TextureRegion[] TabIconAssetRegion;

    public Sprite TabIconObject;

    private Sprite[] Selectors;

    /// <summary>
    /// The order must match SelectorIconRegions and TabIconAssetRegion, which are indexed the same
    /// way and need at least three entries.
    /// </summary>
    private string[] Texts = new string[]{
        "Defense", "Fight", "History"
    };

    public DefensePanelView defensePanel;
    public FightPanelView fightPanel;
    public HistoryPanelView historyPanel;


    // Use this for initialization
    void Awake()
    {
        // prepare selectors
        Selectors = new Sprite[3];
        for (int i = 0; i < 3; i++)
        {
            Selectors[i] = ((GameObject)Instantiate(SelectorObject)).GetComponent<Sprite>();
            Selectors[i].transform.parent = transform;
            // Selectors get z = 1, 2 and 3, all behind the tab icon at z = -1.
            Selectors[i].transform.localPosition = new Vector3(-280 + 226 * i, 195, (float)i + 1);
            
            // The per-iteration copy gives each click delegate its own index. Capturing i directly
            // would make every tab select index 3 after the loop ends.
            int tabIndex = i;

            Selectors[i].transform.Find("Icon").GetComponent<Sprite>().SetImageRegion(SelectorIconRegions[tabIndex]);
            Selectors[i].transform.Find("Label").GetComponent<NativeTextSprite>().text = Texts[tabIndex];

            Selectors[i].touchableObject.SetClickEvent(delegate() { SelectTab(tabIndex); });
        }

        // The panel starts at the same y = 427 that Hide returns it to.
        transform.localPosition = new Vector3(0, 427, -10);
    }

    // Use this for initialization
    void Start()
    {

    }

    /* API methodes */
    public void Hide()
    {
        // The panel is deactivated only in OnHideComplete, after the 1 s slide finishes.
        iTween.MoveTo(gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(0, 427, -10),
            "time", 1,
            "oncomplete", "OnHideComplete"
            ));

        BlackFade.FadeTo(0.2f, 0.0f);
    }

    void OnHideComplete()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        // The object is activated before the tween, so the move and the tab setup run on a live
        // object.
        gameObject.SetActive(true);

        iTween.MoveTo(gameObject, iTween.Hash(
                    "islocal", true,
                    "position", new Vector3(0, -55, -10),
                    "time", 1,
                    "oncomplete", "OnShowEnd"
                    ));

        SelectTab(ChallangePanelView.tag);

        BlackFade.FadeTo(0.5f, 0.8f);
    }

    void OnShowEnd()
    {
        // The lists' touch clip bounds are recomputed once the panel reaches its resting position.
        defensePanel.defenseList.mContainer.UpdateChildrensTouchClipBounds();
        fightPanel.fightList.mContainer.UpdateChildrensTouchClipBounds();
        historyPanel.historyList.mContainer.UpdateChildrensTouchClipBounds();
    }

    private void SelectTab(int index)
    {
        tag = index;

        for (int i = 0; i < Selectors.Length; i++)
        {
            // Exactly the selected tab's selector is hidden, and its place is taken by
            // TabIconObject.
            Selectors[i].gameObject.SetActive(i != index);
        }

        Sprite icon = TabIconObject.transform.Find("Icon").GetComponent<Sprite>();
        icon.SetImageRegion(TabIconAssetRegion[index]);

        NativeTextSprite label = TabIconObject.transform.Find("Label").GetComponent<NativeTextSprite>();
        label.text = Texts[index];
        
        // y = 197.6 and z = -1 put the active tab icon slightly higher than the selectors and in
        // front of them.
        TabIconObject.transform.localPosition = new Vector3(-280 + 226 * index, 197.6f, -1);
    }
}
