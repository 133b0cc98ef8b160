/*
 * Builds the club-creation screen: a horizontal list of seven logo items and a name input. The
 * create button passes the typed name and the focused logo's ID to ClubController.CreateClub.
 * Awake wires everything once: the focus callback keeps _logoID in step with the centred item, the
 * list's moving callback rescales nearby items, and two filters cap the name length. Show slides
 * the panel down into place and recentres the list on the last chosen logo. Hide fades the
 * backdrop out and stops the slide.
 */
using System;
using UnityEngine;

public class ClubCreateView : MonoBehaviour
{
	[SerializeField] private Sprite _createButton;
	[SerializeField] private UITextInput _claimInput;
	
	public GameObject PrefabClubLogoItem;
	public UILandscapeListFocusedController clubLogoList;

	/// <summary>
	/// Starts at 0 and changes only through the item-focused callback registered in
	/// GenerateClubLogoList.
	/// </summary>
	private int _logoID;

	void Awake()
	{
		// LogoID is read when the button is clicked, not when the handler is set, so the logo
		// focused at that moment is the one used.
		SetCreateEvent((claim) =>
		{					
			ClubController.CreateClub(claim, LogoID);
		});
		
		GenerateClubLogoList();
		
		clubLogoList.delegateOnMoveing += new Action(OnListMovingUpdate);
		
		_claimInput.delegateOnTextFilte += OnTextFilter;
		_claimInput.delegateOnDisplayTextFilte += OnDisplayTextFilter;

        _claimInput.mDefaultText = StringConfig.GetString("ClubInputName");
	}
	
	void OnDestroy()
	{
		// A new delegate built from the same instance method compares equal to the one added in
		// Awake, so this removes that handler.
		clubLogoList.delegateOnMoveing -= new Action(OnListMovingUpdate);
		
		_claimInput.delegateOnTextFilte -= OnTextFilter;
		_claimInput.delegateOnDisplayTextFilte -= OnDisplayTextFilter;
	}

	public void SetCreateEvent(Action<string> a)
	{
		_createButton.touchableObject.SetClickEvent(()=>
		{
			a(_claimInput.mText);
		});
	}

	public int LogoID
	{
		get
		{
			return _logoID;
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
		
		transform.localPosition =  new Vector3(0, 854, -10);
		iTween.MoveTo(gameObject, iTween.Hash ("islocal", true,
											  "position",new Vector3(0, 0, -10),
											  "time",0.5f,
											  "easetype",iTween.EaseType.linear,
											  "oncomplete","OnShowEnd"));
		BlackFade.FadeTo (0.5f, 0.8f);
		
		// If no item carries _logoID, the index passed here is -1.
		clubLogoList.LocateTo(FindItemIndexFromClubLogoID(_logoID));
	}
	
	void OnShowEnd()
	{
		clubLogoList.container.UpdateChildrensTouchClipBounds();
	}
	
	public void Hide()
	{
		BlackFade.FadeTo (0.5f, 0f);
		
		iTween.Stop (gameObject);
		gameObject.SetActive(false);
	}
	
	private void GenerateClubLogoList()
	{
		clubLogoList.delegateOnItemFocused += new Action<int>((index)=>{
			_logoID = clubLogoList.container[index].GetComponent<ClubLogoPickerItemView>().LogoID;
		});
		
		for(int i=0;i<7;i++)
		{
			GenerateClubLogo(i);
		}
		
		clubLogoList.container.UpdateChildrensTouchClipBounds();
	}
	
	private void GenerateClubLogo(int logoIndex)
	{
		GameObject go = Instantiate(PrefabClubLogoItem) as GameObject;
		ClubLogoPickerItemView itemView =  go.GetComponent<ClubLogoPickerItemView>();
		
		itemView.transform.parent = clubLogoList.transform;
		itemView.transform.localPosition = new Vector3(0f, 0f, -1f);
		
		itemView.LogoID = logoIndex;

		clubLogoList.container.AddItem(itemView);
	}
	
	private void OnListMovingUpdate()
	{
		for(int i=0;i<clubLogoList.container.itemCount;i++)
		{
			UIContainerItem item = clubLogoList.container[i];
			float deltaX = Mathf.Abs(item.transform.localPosition.x);
			if(deltaX > 200f)
				continue;
			
			// Scale shrinks from 1.5 at the centre by 0.3 for every 100 units, with a floor of 1.
			// A deltaX of 0 gives 1.5, 100 gives 1.2, and 200 gives 0.9, which is clamped to 1.
			// Items farther than 200 are skipped and keep their current scale.
			float newScale = 1.5f - 0.3f * deltaX/100f;
			if(newScale<1f)
				newScale = 1f;
				
			item.transform.localScale = new Vector3(newScale, newScale, 1f);
		}
	}
	
	private int FindItemIndexFromClubLogoID(int iLogoID)
	{
		for(int i=0;i<clubLogoList.container.itemCount;i++)
		{
			if(clubLogoList.container[i].GetComponent<ClubLogoPickerItemView>().LogoID == iLogoID)
			{
				// Besides returning the index, this enlarges the matching item to the full focused
				// scale.
				clubLogoList.container[i].transform.localScale = new Vector3(1.5f, 1.5f, 1f);
				return i;
			}
		}
		
		return -1;
	}
	
	private string OnTextFilter(string sInput)
	{
		string sOutput = sInput;
		
		if (sOutput.Length > GameConstant.CLUB_NAME_MAX_LIMIT)
		{
			sOutput = sOutput.Substring(0, GameConstant.CLUB_NAME_MAX_LIMIT);
		}
		
		return sOutput;
	}
	
	private string OnDisplayTextFilter(string sInput)
	{
		if (sInput.Length > GameConstant.CLUB_NAME_MAX_LIMIT)
		{
			sInput = sInput.Substring(0, GameConstant.CLUB_NAME_MAX_LIMIT);
		}
		
		float left_width		= 175f;
		Vector3 localScale	= _claimInput.mDisplayText.transform.localScale;
		_claimInput.mDisplayText.text = sInput;

		int startIndex = 0;
		
		// Drops characters from the front until the rest, measured at the label's x scale, fits in
		// 175 units, so the end of the typed name stays visible.
		while(_claimInput.mDisplayText.CalculateWidth(startIndex, sInput.Length-startIndex, 0) * localScale.x > left_width)
		{
			startIndex++;
		}
		
		string sOutput = sInput.Substring(startIndex, sInput.Length - startIndex);
		return sOutput;
	}
	
	private void IMUpdate(string claim)
	{
		ClubController.CreateClub(claim, this.LogoID);
	}
}
