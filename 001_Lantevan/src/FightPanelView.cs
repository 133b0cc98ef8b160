/*
 * Maintains a scrolling list of fight entries, each pairing the player's side of a challenge with
 * the attacker. Entries are built from a prefab, recorded in fightItemList and placed into a
 * portrait-list container at a given position. The container's child-removed callback destroys the
 * removed entry's GameObject. Show activates the panel and restarts every entry's countdown from
 * the challenge's remaining time.
 */
using UnityEngine;
using System.Collections.Generic;

using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceChallenge;


public class FightPanelView : MonoBehaviour
{

    public GameObject PrefabFightItem;
    public UIPortraitListDefaultController fightList;
    public ScrollBarView scrollBar;

    private List<FightItemView> fightItemList = new List<FightItemView>();

    int fightNumber;

    void Awake()
    {

        fightList.mContainer.delegateOnChildRemoved += OnContainerItemRemoved;
    }
    void OnDestroy()
    {
        // The container is checked for null before unsubscribing during teardown.
        if (fightList.mContainer != null)
        {
            fightList.mContainer.delegateOnChildRemoved -= OnContainerItemRemoved;
        }

    }

    void OnContainerItemRemoved(UIContainerItem item)
    {
        Destroy(item.gameObject);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        // Each entry restarts its countdown with the remaining time looked up by its combatId and
        // an empty completion callback. Touch clip bounds are refreshed once the panel is active.
        for(int i=fightItemList.Count-1;i>=0;i--)
        {
            var item = fightItemList[i];
            item.StartTimeCount(ChallengeController.GetRestTime(item.combatId), delegate { });
        }
        fightList.mContainer.UpdateChildrensTouchClipBounds();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    //test funcs
    private int fakeId = 1;
    /// <summary>
    /// Test entries always go to position 0, so the newest one, e.g. "BBD2" after "BBD1", is placed
    /// first.
    /// </summary>
    private void AddFightItem()
    {
        FightItemView item = (Instantiate(PrefabFightItem) as GameObject).GetComponent<FightItemView>();
        item.transform.parent = transform;
        item.transform.localPosition = new Vector3(0, 0, 0);
        item.characterName = "BBD" + fakeId.ToString();
        fightItemList.Add(item);
        fakeId++;

        fightNumber++;
        LayoutItemForAdd(item,0);
    }

    /// <summary>
    /// Own name, level and car come from selfChallengeData, enemy name and level from attackerData.
    /// The car is looked up with GameConfig.FindCarByID.
    /// </summary>
    void AddFightItem(ChallengeDetail challenge,int listPos)
    {
        FightItemView item = (Instantiate(PrefabFightItem) as GameObject).GetComponent<FightItemView>();
        item.transform.parent = transform;
        item.transform.localPosition = new Vector3(0, 0, 0);
        item.combatId = challenge.Uuid;
        item.characterName = challenge.selfChallengeData.Name;
        item.carLv = challenge.selfChallengeData.Level;
        
        CarDataObject obj = GameConfig.FindCarByID(challenge.selfChallengeData.CarType);
        item.carRank = obj.collectionType;
        item.carSprite = obj.modelName;



        item.enemyName = challenge.attackerData.Name;
        item.enemyLv = challenge.attackerData.Level;

        fightNumber++;
        fightItemList.Add(item);
        LayoutItemForAdd(item,listPos);
    }

    void RemoveFightItem(ChallengeDetail challenge)
    {
        // The break matters because RemoveFightItem changes fightItemList, and continuing the
        // foreach after that would throw InvalidOperationException.
        foreach(var item in fightItemList)
        {
            if(item.combatId == challenge.Uuid)
            {
                RemoveFightItem(item);
                break;
            }
                
        }
    }

    void RemoveFightItem(FightItemView item)
    {
        fightItemList.Remove(item);
        fightList.mContainer.RemoveItem(item);
        // The counter is resynced from the list count after removal.
        fightNumber = fightItemList.Count;
    }

    void LayoutItemForAdd(FightItemView item,int listPos)
    {
        // The entry is reparented under the list with z 9 and a shader swap. It is then inserted
        // into the container at listPos.
        item.transform.parent = fightList.transform;
        item.transform.localPosition = new Vector3(0, 0, 9);
        item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
        fightList.mContainer.AddItem(item, listPos);
    }
}
