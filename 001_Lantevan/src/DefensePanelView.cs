/*
 * Keeps a scrolling list of defense entries in sync with a portrait-list container. Each entry is
 * built from a prefab and filled either with a numbered test name or with a challenge's own name,
 * Uuid and car config. It is then recorded in defenseItemList and inserted into the container at a
 * given position. Removal takes the entry out of both the list and the container. The container's
 * child-removed callback, wired in Awake and unwired in OnDestroy, then destroys the entry's
 * GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

using Lantevan.Jallabex.Protocol.Race;

using Lantevan.Jallabex.Protocol.RaceChallenge;





public class DefensePanelView : MonoBehaviour
{
    public GameObject PrefabDefenseItem;
    public UIPortraitListDefaultController defenseList;
    public ScrollBarView scrollBar;

    private List<DefenseItemView> defenseItemList = new List<DefenseItemView>();

    int defenseNumber;

    void Awake()
    {

        // Container removal calls back here, and the callback destroys the GameObject, so
        // RemoveDefenseItem never calls Destroy itself.
        defenseList.mContainer.delegateOnChildRemoved += OnContainerItemRemoved;
        // When a drag on the list starts, the same touch is sent as NotifyTouchUp to every item
        // currently in the container, down each item's hierarchy.
        defenseList.delegateOnMoveStart += delegate(TouchWrapper touch){
            for (int i=0;i<defenseList.mContainer.itemCount;i++)
            {
                defenseList.mContainer[i].BroadcastMessage("NotifyTouchUp",touch);
            }
        };
    }
    void OnDestroy()
    {
        // Unsubscribing keeps the container from calling into this component after it is
        // destroyed.
        defenseList.mContainer.delegateOnChildRemoved -= OnContainerItemRemoved;
    }

    void OnChallengeReceived(Lantevan.Jallabex.Protocol.RaceChallenge.ChallengeDetail item)
    {

    }

    void OnContainerItemRemoved(UIContainerItem item)
    {
        Destroy(item.gameObject);
    }

    public void Show()
    {
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private int fakeId = 1;
    /// <summary>
    /// Test entries take names from fakeId: the first call gives "BBD1", the next "BBD2". Accepting
    /// one removes it. The position is the incremented count, so with two entries the third is
    /// inserted at position 3.
    /// </summary>
    private void AddDefenseItem()
    {
        DefenseItemView item = (Instantiate(PrefabDefenseItem) as GameObject).GetComponent<DefenseItemView>();
        item.transform.parent = transform;
        item.transform.localPosition = new Vector3(0, 0, 0);
        item.characterName = "BBD" + fakeId.ToString();
        
        item.SetAcceptEvent(delegate()
        {
            RemoveDefenseItem(item);
        });
        
        fakeId++;
        
        defenseNumber++;
        
        defenseItemList.Add(item);
        
        LayoutItemForAdd(item, defenseNumber);
    }

    /// <summary>
    /// combatId comes from the challenge Uuid and is what RemoveDefenseItem(ChallengeDetail)
    /// matches on. Rank and sprite come from the car config entry found by CarType cast to int.
    /// </summary>
    private DefenseItemView AddDefenseItem(ChallengeDetail challenge, int listPos)
    {
        DefenseItemView item = (Instantiate(PrefabDefenseItem) as GameObject).GetComponent<DefenseItemView>();
        item.transform.parent = transform;
        item.transform.localPosition = new Vector3(0, 0, 0);
		item.characterName = challenge.selfChallengeData.Name;
        item.combatId = challenge.Uuid;
		CarDataObject obj = GameConfig.Instance.carOption.FindByID((int)challenge.selfChallengeData.CarType);
		item.carRank = obj.collectionType;
		item.carSprite = obj.modelName;
		item.SetAcceptEvent(delegate() {
		});
		
		item.SetGiveUpEvent(delegate() {
		});
		defenseNumber++;
		defenseItemList.Add(item);
        LayoutItemForAdd(item, listPos);
        return item;
    }

    void RemoveDefenseItem(ChallengeDetail challenge)
    {
        for (int i=0;i<defenseItemList.Count;i++)
        {
			// Only the first entry with a matching combatId is removed.
			if (defenseItemList[i].combatId == challenge.Uuid)
            {
                RemoveDefenseItem(defenseItemList[i]);
                break;
            }
        }
    }

    void RemoveDefenseItem(DefenseItemView item)
    {
        defenseItemList.Remove(item);
        defenseList.mContainer.RemoveItem(item);
        // The counter is reset from the list count rather than decremented, so it cannot drift
        // from the list.
        defenseNumber = defenseItemList.Count;
    }

    void LayoutItemForAdd(DefenseItemView item, int listPos)
    {
        // The entry is moved under the list with z set to 9. Children lacking ChangeShaderTo are
        // skipped because of DontRequireReceiver.
        item.transform.parent = defenseList.transform;
        item.transform.localPosition = new Vector3(0, 0, 9);
        item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
        defenseList.mContainer.AddItem(item, listPos);
    }
}
