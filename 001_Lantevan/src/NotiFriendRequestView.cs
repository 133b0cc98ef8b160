/*
 * Fills the friend-request banner with the sender's name clipped to width 175, and places the
 * message text just after the name. Accept and Decline each run their callback and then hide the
 * banner at once, so both callbacks must be non-null.
 */
using UnityEngine;
using System;

public class NotiFriendRequestView : BaseNotificationView {

    [SerializeField]
    private CommonButton buttonAccept;
    [SerializeField]
    private CommonButton buttonDecline;
    [SerializeField]
    private NativeTextSprite messageContent;
    [SerializeField]
    private NativeTextSprite playerName;

    public void Show(string name, Action confirm, Action decline) {
        playerName.SetClipTextWithLimitWidth(name, 175);
        Vector3 pos = playerName.transform.localPosition;
        // The name's width is CalculateWidth over the clipped text times the label's x scale, so
        // the message starts where the drawn name ends.
        messageContent.transform.localPosition = new Vector3(pos.x + playerName.CalculateWidth(0, playerName.text.Length, 0) * playerName.transform.localScale.x, pos.y, pos.z);
        messageContent.text = string.Format(StringConfig.GetString("NoticeAddFriend"), string.Empty);
        buttonAccept.touchableObject.SetClickEvent(delegate() {
            confirm();
            this.Hide(0f);
        });
        buttonDecline.touchableObject.SetClickEvent(delegate() {
            decline();
            this.Hide(0f);
        });

        this.Show();
    }
}
