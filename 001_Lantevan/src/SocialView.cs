/*
 * Shows a social panel with three tabs: friends, random users and requests. The tabs are cloned at
 * wake from one template, and a separate selection sprite marks the chosen tab. SelectTab stores a
 * static last-selected index that Show reuses. It also toggles the search and refresh buttons and
 * shows exactly one of the three panels. Show slides the panel in with iTween and darkens the
 * screen. OnShowEnd runs when that move completes, updating the three lists' touch clip bounds and
 * reporting tutorial step 5.
 */
using System;
using UnityEngine;

public class SocialView : BaseMonoBehaviour
{
    [SerializeField]
    private TextureRegion filterImageRegion;

    [SerializeField]
    private TextureRegion selectationImageRegion;

    [SerializeField]
    private GameObject tabSprite;

    [SerializeField]
    private TextureRegion[] sTabIcon;

    [SerializeField]
    public TextureRegion[] sTabIconSelected;

    public Sprite selectationSprite;

    private Sprite[] tabSprites;

    public CommonButton searchButton;

    public CommonButton refreshButton;

    public FriendPanelView friendsPanelView;

    public RandomPanelView randomPanelView;

    public RequestPanelView requestPanelView;

    public SearchFriendView searchFriendView;

    [SerializeField]
    private GameObject tabSpritesClips;

    private string[] iLabel = new string[] { "LabelFriends", "LabelRandom", "LabelRequest" };


    /// <summary>
    /// Static, so the last chosen tab survives destroying and rebuilding the panel. It must stay
    /// within 0 to 2 because SelectTab indexes three-element arrays with it.
    /// </summary>
    private static int _defaultID = 0;

    public static int DefaultID
    {
        get
        {
            return _defaultID;
        }
        set
        {
            _defaultID = value;
        }
    }

	void Awake ()
	{
		// Clones the tab template three times. Tab i sits at x = -295 + 200*i, which gives -295,
		// -95 and 105, with depths 2, 2.1 and 2.2.
		this.tabSprites = new Sprite[3];

		for (int i = 0; i < 3; i++)
		{
			this.tabSprites [i] = ((GameObject)UnityEngine.Object.Instantiate (this.tabSprite)).GetComponent<Sprite> ();

			this.tabSprites [i].transform.parent = this.tabSpritesClips.transform;
			this.tabSprites [i].transform.localPosition = new Vector3 ((float)(-295 + 200 * i), -40f, (float)i * 0.1f + 2f);

			// A per-iteration copy, so each click handler selects its own tab rather than the
			// value i holds after the loop.
			int j = i;
			this.tabSprites [i].transform.Find ("Icon").GetComponent<Sprite> ().SetImageRegion (this.sTabIcon [j]);
			this.tabSprites [i].transform.Find ("Label").GetComponent<NativeTextSprite> ().text = StringConfig.GetString (this.iLabel [j]);

			this.tabSprites [i].touchableObject.SetClickEvent (delegate()
			{
				this.SelectTab (j);
				AudioController.PlayTabClick ();
			});
		}

		this.searchButton.touchableObject.SetClickEvent (delegate()
		{
			this.searchFriendView.Show ();
		});

		this.refreshButton.touchableObject.SetClickEvent (delegate()
		{
			this.randomPanelView.Refresh ();
		});

		base.transform.localPosition = new Vector3 (0f, 427f, -10f);
	}

	private void Start ()
	{
	}

	public void Hide ()
	{
		// Fades the dim overlay to 0 and deactivates the panel at once, stopping any slide still
		// running.
		BlackFade.FadeTo (0.5f, 0f);

		iTween.Stop (base.gameObject);
		base.gameObject.SetActive (false);
	}

	private void OnHideComplete ()
	{
		base.gameObject.SetActive (false);
	}

	public void Show ()
	{
		base.gameObject.SetActive (true);

		// Starts at y 854 and moves to y -60 over half a second. iTween calls OnShowEnd by name
		// when the move finishes.
		base.transform.localPosition = new Vector3 (0f, 854f, -10f);

		iTween.MoveTo (base.gameObject, iTween.Hash (
			new object[] { 
				"islocal", 
				true, 
				"position", new Vector3 (0f, -60f, -10f), 
				"time", 0.5f, 
				"easetype", 
				iTween.EaseType.linear,
				"oncomplete",
				"OnShowEnd"
			}));

		this.SelectTab (_defaultID);

		BlackFade.FadeTo (0.5f, 0.8f);

		BackController.isEnable = true;
	}

    private void OnShowEnd()
    {
        // Runs only after the slide ends, once the lists sit at their final position.
        this.friendsPanelView.friendsList.mContainer.UpdateChildrensTouchClipBounds();
        this.randomPanelView.randomList.mContainer.UpdateChildrensTouchClipBounds();
        this.requestPanelView.requestList.mContainer.UpdateChildrensTouchClipBounds();

        GarageController.AniDoneForTutorial(5);
    }

    private void SelectTab(int id)
	{
		_defaultID = id;


		for (int i = 0; i < this.tabSprites.Length; ++i)
		{
			// Every tab except the selected one stays visible. The selection sprite takes the
			// selected slot instead, using the same x formula, so id 1 gives x -95.
			this.tabSprites [i].gameObject.SetActive (i != id);
		}

		this.tabSprites [id].gameObject.SetActive (false);

		Sprite sprite = this.selectationSprite.transform.Find ("Icon").GetComponent<Sprite> ();
		sprite.SetImageRegion (this.sTabIconSelected [id]);

		NativeTextSprite nativeText = this.selectationSprite.transform.Find ("Label").GetComponent<NativeTextSprite> ();

		nativeText.text = StringConfig.GetString (this.iLabel [id]);
		this.selectationSprite.transform.localPosition = new Vector3 ((float)(-295 + 200 * id), -35f, 1f);
		nativeText.transform.localScale = new Vector3 (0.6f, 0.72f, 1f);

		nativeText.GetComponent<TextScaleFit> ().Fit ();

		this.searchButton.gameObject.SetActive (id == 0);
		this.refreshButton.gameObject.SetActive (id == 1);

		if (id == 0)
		{
			this.friendsPanelView.Show ();
		} 
		else
		{
			this.friendsPanelView.Hide ();
		}

		if (id == 1)
		{
			this.randomPanelView.Show ();
		} 
		else
		{
			this.randomPanelView.Hide ();
		}

        if (id == 2)
        {
            this.requestPanelView.Show();
        }
        else
        {
            this.requestPanelView.Hide();

			// While the requests tab is not selected, its badge shows the current pending request
			// count.
			Transform trans = this.tabSprites [2].transform.Find ("TipPointView");
            TipPointView tipView = trans.GetComponent<TipPointView>();
            tipView.tipNumber = SocialController.FriendRequestCount;

        }
    }
}
