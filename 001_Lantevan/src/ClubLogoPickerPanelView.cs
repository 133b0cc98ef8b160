/*
 * Shows a horizontal carousel of seven club logos that the player scrolls through to pick one.
 * Awake builds the items, subscribes to list movement and hides the list and both radio buttons.
 * Show reads the club's current icon id, resets item scales, scrolls to the matching logo and
 * moves the panel to x 0. Hide moves it back to x -223. The focus delegate keeps currentClubLogoID
 * in step with the centred item, and GetCurrentClubLogoID returns it.
 */
using UnityEngine;

public class ClubLogoPickerPanelView : MonoBehaviour
{
	public GameObject PrefabClubLogoItem;
	public UILandscapeListFocusedController clubLogoList;
	[SerializeField]
	private Sprite radioButtonTOP;
	[SerializeField]
	private Sprite radioButtonBOT;

	/// <summary>
	/// Seeded from the club data in Show, then overwritten by the focus delegate each time an item
	/// is centred.
	/// </summary>
	private int currentClubLogoID;

	private void Awake()
	{
		GenerateClubLogoList();
		clubLogoList.delegateOnMoveing += OnListMovingUpdate;
		clubLogoList.gameObject.SetActive(false);
		radioButtonTOP.gameObject.SetActive(false);
		radioButtonBOT.gameObject.SetActive(false);
	}

	private void OnDestroy()
	{
		clubLogoList.delegateOnMoveing -= OnListMovingUpdate;
	}

	public void Show()
	{
		clubLogoList.gameObject.SetActive(true);
		currentClubLogoID = ClubController.ClubInfo.UserGuildData.iconid;
		// Reset must run before the lookup, because FindItemIndexFromClubLogoID enlarges the
		// matching item to 1.5 and Reset would undo that.
		Reset();
		clubLogoList.LocateTo(FindItemIndexFromClubLogoID(currentClubLogoID));
		radioButtonTOP.gameObject.SetActive(true);
		radioButtonBOT.gameObject.SetActive(true);

		transform.localPosition = new Vector3(0f, 33f, -2f);

	}

	public void Hide()
	{
		clubLogoList.gameObject.SetActive(false);
		radioButtonTOP.gameObject.SetActive(false);
		radioButtonBOT.gameObject.SetActive(false);

		transform.localPosition = new Vector3(-223f, 33f, -2f);

	}

	public void SetSaveEvent(System.Action action)
	{
		// Only the TOP radio button receives the save action; BOT gets no click handler here.
		radioButtonTOP.touchableObject.SetClickEvent(action);
	}

	public int GetCurrentClubLogoID
	{
		get { return currentClubLogoID; }
	}

	private void GenerateClubLogoList()
	{
		clubLogoList.delegateOnItemFocused += (itemIndex) =>
		{
			currentClubLogoID = clubLogoList.container[itemIndex].GetComponent<ClubLogoPickerItemView>().LogoID;
		};

		// Ids 0 to 6 are added in order, so each item's index equals its logo id.
		for (int i = 0; i < 7; ++i)
		{
			GenerateClubLogo(i);
		}
		clubLogoList.container.UpdateChildrensTouchClipBounds();
	}

	private void GenerateClubLogo(int clubLogoID)
	{
		ClubLogoPickerItemView clp = (Instantiate(PrefabClubLogoItem) as GameObject).GetComponent<ClubLogoPickerItemView>();
		clp.transform.parent = clubLogoList.transform;
		clp.transform.localPosition = new Vector3(0f, 0f, -1f);
		clp.LogoID = clubLogoID;
		clubLogoList.container.AddItem(clp);

	}

	private void OnListMovingUpdate()
	{
		for (int i = 0; i < clubLogoList.container.itemCount; ++i)
		{
			UIContainerItem ci = clubLogoList.container[i];
			float dx = Mathf.Abs(ci.transform.localPosition.x);
			if (dx > 200f)
			{
				continue;
			}
			// Items grow as they approach the centre: dx 0 gives 1.5, dx 100 gives 1.2, and from
			// dx 166.7 the clamp holds 1. Items beyond 200 are skipped and keep their previous
			// scale.
			float basicScale = 1.5f - 0.3f * dx / 100f;
			if (basicScale < 1f)
			{
				basicScale = 1f;
			}
			ci.transform.localScale = new Vector3(basicScale, basicScale, 1f);
		}
	}

	private void Reset()
	{
		for (int i = 0; i < clubLogoList.container.itemCount; ++i)
		{
			UIContainerItem ci = clubLogoList.container[i];
			ci.transform.localScale = Vector3.one;
		}
	}

	private int FindItemIndexFromClubLogoID(int clubLogoID)
	{
		for (int i = 0; i < clubLogoList.container.itemCount; ++i)
		{
			if (clubLogoList.container[i].GetComponent<ClubLogoPickerItemView>().LogoID == clubLogoID)
			{
				// Side effect: the found item is pre-enlarged to the centre scale before the list
				// locates to it.
				clubLogoList.container[i].transform.localScale = new Vector3(1.5f, 1.5f, 1f);
				return i;
			}
		}
		// -1 means no item carries that logo id.
		return -1;
	}
}
