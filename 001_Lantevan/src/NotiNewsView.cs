/*
 * Shows a news banner whose text is clipped to width 600 before the base Show runs.
 */
using UnityEngine;

public class NotiNewsView : BaseNotificationView {

    [SerializeField]
    private NativeTextSprite labelNews;

    public void Show(string content) {
        labelNews.SetClipTextWithLimitWidth(content, 600);
        this.Show();
    }
}
