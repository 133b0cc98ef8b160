/*
 * Builds a scrolling friends panel in which each friend gets a view, and the views are packed into
 * FriendThreeAssembly rows inside a container. One invite entry is kept in the last slot. Awake
 * wires the container and drag callbacks, subscribes to SocialController's friend-add event and
 * builds the list once. Refresh clears everything and re-adds each known friend before creating
 * the invite entry. The layout helpers rely on inviteItem being null during that rebuild and set
 * afterwards, so that friends added later are slotted in ahead of the invite.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class FriendPanelView : MonoBehaviour {
    public GameObject PrefabFriendItem;
    public GameObject PrefabInviteItem;
    public UIPortraitListDefaultController friendsList;
    public ScrollBarView scrollBar;
    /// <summary>
    /// Every friend view placed by LayoutItemForAdd, in the order it was added.
    /// </summary>
    private List<FriendItemView> friendItems = new List<FriendItemView>();
    /// <summary>
    /// The invite entry kept at the end of the list. Clear nulls it, and it stays null until
    /// Refresh has laid out all friends.
    /// </summary>
    private InviteFriendItemView inviteItem;
    [SerializeField]
    private NativeTextSprite friendCountText;


    void Awake ()
    {	
        // Rows removed from the container are destroyed here, so RemoveAll in Clear also destroys
        // every row's GameObject and the friend views under it.
        friendsList.mContainer.delegateOnChildRemoved += OnContainerItemRemoved;
        // When a drag starts, every row receives NotifyTouchUp, so an item pressed under the
        // finger is released instead of clicking.
        friendsList.delegateOnMoveStart += (touch) => {
            for(int i = 0; i < friendsList.mContainer.itemCount; i++)
                friendsList.mContainer[i].BroadcastMessage("NotifyTouchUp", touch);
        };
        // Friends added while the panel exists go through the normal layout with inviteItem set,
        // which moves the invite behind them. OnDestroy removes this handler.
        SocialController.delegateOnFriendAdd += AddFriendItem;
        Refresh();
    }

    void OnDestroy()
    {
        SocialController.delegateOnFriendAdd -= AddFriendItem;
    }
    public void Refresh()
    {
        Clear();
        IEnumerator<FriendInfo> friends = SocialController.GetFriendsIterator();
        while(friends.MoveNext())
        {
            FriendInfo friend = friends.Current;
            AddFriendItem(friend);
        }
         // The invite is created only after all friends, so during the loop LayoutItemForAdd
         // appends friends directly and the invite lands in the last row or in a new one.
         inviteItem = CreateInviteItem();
    }
    public void Clear()
    {
        friendsList.mContainer.RemoveAll();
        friendItems.Clear();
        inviteItem = null;
    }
    public void Show()
    {
        gameObject.SetActive(true);
        // The friend list is requested only while SocialController says no request has been made
        // yet. When the reply arrives, the panel is rebuilt from the new data.
        if(!SocialController.IsRequestFriendsList)
            SocialController.RequestFirendList(()=>{
                Refresh();
            });
        friendsList.transform.localPosition = new Vector3(0, 0, -10);
        friendsList.mContainer.UpdateChildrensTouchClipBounds();
        SetFriendCount(SocialController.FriendsCount, UserProfile.maxFriendsCount);

        friendsList.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void OnContainerItemRemoved(UIContainerItem item) {
        Destroy(item.gameObject);
    }

    InviteFriendItemView CreateInviteItem()
    {
        InviteFriendItemView invite = ((GameObject)Instantiate(PrefabInviteItem)).GetComponent<InviteFriendItemView>();
        invite.transform.parent = this.transform;
        invite.transform.localPosition = new Vector3(0, 0, 0);
        LayoutInviteItemForAdd(invite);
        return invite;
    }

    void AddFriendItem(FriendInfo friend)
    {
        FriendInfo clientInfo = friend;

        FriendItemView frinedView = ((GameObject)Instantiate(PrefabFriendItem)).GetComponent<FriendItemView>();
        frinedView.transform.parent = this.transform;
        frinedView.transform.localPosition = new Vector3(0, 0, 0);
        frinedView.NameView.SetName(clientInfo.Name, clientInfo.UserID);
        frinedView.OnlineStatus = clientInfo.OnlineStatus;
        frinedView.Avatar.SetAvatarID((int)clientInfo.AvatarID, clientInfo.UserID, clientInfo.Custom);
        frinedView.Avatar.userId = clientInfo.UserID;
        frinedView.Level = clientInfo.Level;
        frinedView.GloryLevel = clientInfo.Score;
        frinedView.SetTalkEvent(()=>{
            AudioController.PlayButtonClick();
            ChatController.ChatTo(clientInfo.UserID);
            GaragePageController.ToPage(GaragePageController.PageType.Chat, false);
        });
        frinedView.SetVisitEvent(()=>{
            AudioController.PlayButtonClick();
            SceneController.ToOtherGarage(clientInfo.UserID);
        });
        LayoutItemForAdd(frinedView);
    }

    void RemoveFriendItem(FriendItemView friend)
    {
        // Rows are not repacked after a removal, so a gap can remain in the middle row.
        friendItems.Remove(friend);
        for(int i = 0; i < this.friendsList.mContainer.itemCount; i ++)
        {
            FriendThreeAssembly assembly = this.friendsList.mContainer[i] as FriendThreeAssembly;
            if(assembly.Remove(friend))
                friend.DestroySelf();
        }
    }

    UIContainerItem LastItem
    {
        get{
            // Returns null for an empty container, which makes the layout methods start the first
            // row.
            if(friendsList.mContainer.itemCount == 0)
                return null;
            return friendsList.mContainer[friendsList.mContainer.itemCount - 1];
        }
    }

    void LayoutInviteItemForAdd(InviteFriendItemView invite)
    {
        FriendThreeAssembly lastassembly = LastItem as FriendThreeAssembly;
        if(lastassembly == null)
        {
            lastassembly = AddNewAssembly();
        }

        // A full last row means the invite starts a new row by itself.
        if(lastassembly.IsFull)
        {
            lastassembly = AddNewAssembly();
        }

        lastassembly.Add(invite);
    }

    /// <summary>
    /// With the invite present, the new friend takes the invite's slot in the last row, and the
    /// invite moves on, into a new row if that one is now full. For example, a last row holding two
    /// friends and the invite becomes three friends, and the invite opens the next row if the row
    /// counts as full.
    /// </summary>
    void LayoutItemForAdd(FriendItemView itemView)
    {
        friendItems.Add(itemView);
        FriendThreeAssembly lastassembly =  LastItem as FriendThreeAssembly;
        if(lastassembly == null)
        {
            lastassembly = AddNewAssembly();
        }

        if(inviteItem != null)
        {
            lastassembly.Remove(inviteItem);
            lastassembly.Add(itemView);
        }

        if(lastassembly.IsFull)
            lastassembly = AddNewAssembly();

        if(inviteItem != null)
        {
            lastassembly.Add(inviteItem);
        }
        else
            lastassembly.Add(itemView);
    }

    public FriendThreeAssembly AddNewAssembly()
    {
        FriendThreeAssembly assmbly = new GameObject("FriendThreeAssembly").AddComponent<FriendThreeAssembly>();
        assmbly.transform.parent = friendsList.transform;
        // Rows sit 10 units behind the list, while Show moves the list itself to z -10.
        assmbly.transform.localPosition = new Vector3(0, 0, +10);
        this.friendsList.mContainer.AddItem(assmbly);
        return assmbly;
    }

    public void SetFriendCount(int current, int max)
    {
        // Shows for example "12/50" for 12 friends out of a maximum of 50.
        friendCountText.text = current + "/" + max;
    }
}
