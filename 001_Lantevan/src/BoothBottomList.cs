/*
 * Builds six booth list tabs and wires each tab's click to select that tab. Each tab's item pick
 * writes the chosen car id into BoothController's static current-car id, and Awake opens the tab
 * matching that car's collection. Show and Hide slide the whole bar, and the tabs' touch clip
 * bounds are refreshed after Start and again after the show slide ends.
 */
using UnityEngine;

public class BoothBottomList : BaseMonoBehaviour
{
	public GameObject PrefabList;
	
	BoothListTab[] tabs = new BoothListTab[6];
	
	void Awake()
	{
		for(int i = 0; i < 6; i++)
		{
			tabs[i] = (Instantiate(PrefabList) as GameObject).GetComponent<BoothListTab>();
			tabs[i].transform.parent = this.transform;
			tabs[i].Initialize(i, this.OnItemSelected);
            // The copy is needed because the lambda would otherwise capture the shared loop
            // variable, and every tab would call SelectTab(6), which selects none.
            int temp = i;
            tabs[i].touchableObject.SetClickEvent(() =>
                {
                    SelectTab(temp);
                });
		}
		
		// Collection type values are used directly as tab indexes, so they must fall in 0 to 5; an
		// id with no matching car falls back to tab 0.
		CarDataObject item = GameConfig.Instance.carOption.FindByID(BoothController.s_CurrentCarId);
		if(item == null)
		{
			SelectTab(0);
		}
		else
		{
			SelectTab((int)item.collectionType);
		}

        this.touchableObject.SetDownEvent(() =>
            {
                return true;
            });
	}

	void Start()
	{
		for(int i = 0; i < 6; i++)
		{
			tabs[i].UpdateChildrensTouchClipBounds();
		}
	}
	
	public void Show()
	{
		// OnShowEnd is invoked by name through iTween's oncomplete message, so renaming it
		// silently stops the bounds refresh.
		iTween.MoveTo(this.gameObject, iTween.Hash("islocal", true, "position", new Vector3(0f, 42f, -1.5f), "time", 0.5f,
			"oncomplete", "OnShowEnd"));
	}

	void OnShowEnd()
	{
		for(int i = 0; i < 6; i++)
		{
			tabs[i].UpdateChildrensTouchClipBounds();
		}
	}
	
	public void Hide()
	{
		iTween.MoveTo(this.gameObject, iTween.Hash("islocal", true, "position", new Vector3(0f, -88f, -1.5f), "time", 0.5f));
	}
	
	public int tabCount{
		get{
			return tabs.Length;
		}
	}
	
	public BoothListTab GetTab(int index)
	{
		return tabs[index];
	}
	
	void OnItemSelected(CarDataObject selectedItem)
	{
		BoothController.s_CurrentCarId = selectedItem.carId;
	}
	
	void SelectTab(int index)
	{
		for(int i = 0; i < 6; i++)
		{
			if(i == index)
			{
				tabs[i].Select();
			}
			else
			{
				tabs[i].UnSelect();
			}
		}
	}
}
