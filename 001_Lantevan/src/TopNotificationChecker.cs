/*
 * Each frame, pops at most one queued top notification of the enabled kinds and plays the message
 * sound when one is shown. The || chain short-circuits, so kinds are tried in the listed order. A
 * successful pop makes a banner active, and every pop refuses while one is showing, so the next
 * notice waits until it closes.
 */
using UnityEngine;

public class TopNotificationChecker : MonoBehaviour {

    public bool checkFriendRequest = false;
    public bool checkChatMessage = false;
    public bool checkChallenge = false;
    public bool checkCommon = false;
    public bool checkTask = false;
    public bool checkToast = false;

    void Update() {
        if ((checkFriendRequest && TopNotificationController.CheckAndPopFriendRequestNotification())
            || (checkChatMessage && TopNotificationController.CheckAndPopFriendMessage())
            || (checkChallenge && TopNotificationController.CheckAndPopChallenge())
            || (checkCommon && TopNotificationController.CheckAndPopLeagueNotifications())
            || (checkTask && TopNotificationController.CheckAndPopTask())
            || (checkToast && TopNotificationController.CheckAndPopToast())) {

            AudioController.PlayMessage();
        }
    }
}
