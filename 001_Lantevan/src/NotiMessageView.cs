/*
 * Shows a chat-message banner: the name clipped to width 150, then " : " and the message clipped
 * to whatever is left of a 450 width budget, placed right after the name. OK runs gotoChat and
 * hides the banner.
 */
using UnityEngine;
using System;

public class NotiMessageView : BaseNotificationView {

    [SerializeField]
    private NativeTextSprite playerName;
    [SerializeField]
    private NativeTextSprite messageContent;
    [SerializeField]
    private CommonButton buttonOK;

    public void Show(string name, string content, Action gotoChat) {
        playerName.SetClipTextWithLimitWidth(name, 150);
        Vector3 pos = playerName.transform.localPosition;
        float width = playerName.CalculateWidth(0, playerName.text.Length, 0) * playerName.transform.localScale.x;
        messageContent.transform.localPosition = new Vector3(pos.x + width, pos.y, pos.z);

        // The prefix is added before clipping, so the separator counts against the budget. For
        // example, a name 120 wide leaves 330 for separator and message together.
        content = " : " + content;

        messageContent.SetClipTextWithLimitWidth(content, 450 - width);

        this.buttonOK.touchableObject.SetClickEvent(delegate() {
            // A tap while the banner slides out does nothing, so the chat is not opened.
            if (this.isHiding)
                return;
            
            gotoChat();
            this.Hide(0f);
        });

        this.Show();
    }
}
