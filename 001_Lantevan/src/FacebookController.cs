/*
 * Wraps the Facebook SDK's static FB calls for the game: login, install publishing, page likes,
 * Open Graph follows, invites, feed posts and photo uploads. Most public operations first go
 * through LoginFacebook. It initialises the SDK when no session exists, then runs the requested
 * Graph API or dialog call inside its success callback. Results of network calls come back only
 * through the caller's callbacks. Follow state is shared in the static _followInfoJson, which
 * GetFollowInfos fills and isFollow reads, so isFollow reflects data only after a successful
 * fetch. The Share methods build localized text from string-table keys, and each ends in
 * PostFacebook.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.Race;
using LitJson;
using UnityEngine;

public class FacebookController
{
    public enum FBShareType
    {
        ForthNewRecord,
        ForthWin,
        Lose,
        Alone,
    }

    /// <summary>
    /// Holds the "data" array from the last successful me/og.follows fetch; it stays null until
    /// GetFollowInfos succeeds.
    /// </summary>
    private static JsonData _followInfoJson;

    /// <summary>
    /// String-table keys, looked up through StringConfig.GetString and used as format strings; the
    /// Share methods pick them by array index, so indices 4 and 5 are the fifth and sixth keys,
    /// whatever numbers the key names carry.
    /// </summary>
    private static string[] FBShareTitles = 
    {
        "FacebookShareTitle0",
        "FacebookShareTitle1",
        "FacebookShareTitle2",
        "FacebookShareTitle3",
        "FacebookShareTitle8",
        "FacebookShareTitle9",
    };

    /// <summary>
    /// Keys for the post titles; index 1 is shared by the win, lose and alone shares, index 2 by
    /// both race-result shares.
    /// </summary>
    private static string[] FBShareContents = 
    {
        "FacebookShareContent0",
        "FacebookShareContent1",
        "FacebookShareContent2",
    };

    private static Facebook.HideUnityDelegate _hideUnityDelegate;
    private static Facebook.InitDelegate _initDelegate;

    /// <summary>
    /// Calls loginSucessAction at once when a session exists; otherwise initialises the SDK and
    /// succeeds without a dialog if Init itself restores a session. After the dialog, failure is
    /// judged by an empty FB.UserId, not by the result's Error, and the raw FBResult is handed to
    /// loginFailedAction.
    /// </summary>
    public static void LoginFacebook(Action loginSucessAction, Action<FBResult> loginFailedAction)
    {
        var successAction = loginSucessAction;
        var failedAction = loginFailedAction;
        if (!FB.IsLoggedIn)
        {
            // The second callback, for the game's visibility change, does nothing here.
            FB.Init(() =>
                {
                    if (FB.IsLoggedIn)
                    {
                        successAction();
                        return;
                    }

                    // Asks for the basic info, publish and likes permissions together in one
                    // dialog.
                    FB.Login("basic_info,publish_actions,user_likes", result =>
                        {
                            if (string.IsNullOrEmpty(FB.UserId))
                            {
                                failedAction(result);
                                return;
                            }

                            successAction();
                        });
                }, (isGameShown) =>
                {
                }, null);
        }
        else
        {
            loginSucessAction();
        }
    }

    private static Facebook.FacebookDelegate _publishInstallDelegate;
    /// <summary>
    /// Initialises the SDK and reports the app install; the result callback is created once, cached
    /// in the static field, and only logs the error and text.
    /// </summary>
    public static void PublishInstall()
    {
        FB.Init(() =>
            {
                if (_publishInstallDelegate == null)
                {
                    _publishInstallDelegate = (result) => { Debug.Log(result.Error + ":" + result.Text); };
                }

                FB.PublishInstall(_publishInstallDelegate);
            }, null, null);
    }

    public static bool IsLoggedIn
    {
        get
        {
            return FB.IsLoggedIn;
        }
    }

    /// <summary>
    /// The fallback URL is opened only if, during the one second wait after the deep link call,
    /// real time ran no more than one second ahead of game time, i.e. the app was not left.
    /// </summary>
    private static IEnumerator OpenFacebookPage(string pageDeepLink, string backUpUrl, Action result)
    {
        float startOpenTime = Time.timeSinceLevelLoad;
        float startRealTime = Time.realtimeSinceStartup;

        Application.OpenURL("fb://profile/" + pageDeepLink);

        yield return new WaitForSeconds(1f);
        // Roughly: if the game is paused for 5 s while the Facebook app is in front, real time
        // advances about 6 s and game time about 1 s, a gap of 5 > 1, so backUpUrl is skipped;
        // with no switch both advance about 1 s and the fallback opens.
        if ((Time.realtimeSinceStartup - startRealTime) - (Time.timeSinceLevelLoad - startOpenTime) <= 1f)
        {
            Application.OpenURL(backUpUrl);
        }

        // Runs in both branches, after the one-second wait.
        result();
    }

    public static void Like(string pageDeepLink, string backUpUrl, Action result)
    {
        // Runs as a coroutine through MainThreadRunner, so Like returns at once and result fires
        // about a second later.
        MainThreadRunner.RunCoroutine(OpenFacebookPage(pageDeepLink, backUpUrl, result));
    }


    /// <summary>
    /// Logs in if needed, then reads the user's Open Graph follows and caches the "data" array for
    /// isFollow; success is null-checked, while failed is called on both login and API errors.
    /// </summary>
    public static void GetFollowInfos(Action success, Action failed)
    {
        var successAction = success;
        var failedAction = failed;
        LoginFacebook(() =>
            {
                FB.API("me/og.follows/", Facebook.HttpMethod.GET, result =>
                    {
                        if (string.IsNullOrEmpty(result.Error))
                        {
                            _followInfoJson = JsonMapper.ToObject(result.Text)["data"];
                            if (successAction != null)
                            {
                                successAction();
                            }
                        }
                        else
                        {
                            failedAction();
                        }
                    });
            }, result =>
                {
                    failedAction();
                });
    }

    /// <summary>
    /// isLike gets true when the response's "data" array has any entry, e.g. one entry gives true
    /// and an empty array false; failed covers both login and API errors.
    /// </summary>
    public static void IsLike(string page, Action<bool> isLike, Action failed)
    {
        string url = page;
        var isLikeAction = isLike;
        Action failedAction = failed;
        LoginFacebook(() =>
            {
                FB.API("me/likes/" + url, Facebook.HttpMethod.GET, result =>
                    {
                        if (string.IsNullOrEmpty(result.Error))
                        {
                            var json = JsonMapper.ToObject(result.Text)["data"];
                            isLikeAction(json.Count > 0);
                        }
                        else
                        {
                            failedAction();
                        }
                    });
            }, result =>
                {
                    failedAction();
                });
    }

    /// <summary>
    /// Scans the cached follows for an entry whose data.profile.url equals url exactly (ordinal
    /// string comparison); returns false when nothing has been fetched yet.
    /// </summary>
    public static bool isFollow(string url)
    {
        if (_followInfoJson == null)
        {
            return false;
        }
        for (int i = 0; i < _followInfoJson.Count; i++)
        {
            var jsonUrl = _followInfoJson[i]["data"]["profile"]["url"].ToString();

            if (jsonUrl == url)
            {
                return true;
            }
        }

        return false;
    }

    public static void Follow(string url, Action success, Action<string> failed)
    {
        string profileUrl = url;
        var failedAction = failed;
        var successAction = success;

        // A null URL fails at once with "URL is NULL" and never starts a login.
        if (profileUrl == null)
        {
            failedAction("URL is NULL");
            return;
        }

        LoginFacebook(() =>
            {
                Dictionary<string, string> parms = new Dictionary<string, string>();
                parms.Add("profile", profileUrl);
                FB.API("me/og.follows/", Facebook.HttpMethod.POST, result =>
                    {
                        var fbResult = result;

                        if (string.IsNullOrEmpty(fbResult.Error))
                        {
                            successAction();
                        }
                        else
                        {
                            // When the POST errors, the follow list is fetched again, and the call
                            // still counts as success if the profile is already followed;
                            // otherwise the original POST error is reported, also when this fetch
                            // itself fails.
                            GetFollowInfos(() =>
                                {
                                    if (isFollow(profileUrl))
                                    {
                                        successAction();
                                    }
                                    else
                                    {
                                        failedAction(fbResult.Error);
                                    }
                                }, () =>
                                    {
                                        failedAction(fbResult.Error);
                                    });
                        }
                    }, parms);
            }, result =>
                {
                    failedAction(result.Error);
                });
    }

    private static Action _inviteFriendSuccessedAction;

    public static void InviteFriend()
    {
        if (_inviteFriendSuccessedAction == null)
        {
            // Built once and reused on later calls; after login it opens the app request dialog,
            // and analytics are logged only when the result has no error.
            _inviteFriendSuccessedAction = () =>
                {
                    FB.AppRequest("Share", new string[] {}, "", new string[] {}, null, "", "",
                        rs =>
                        {
                            if (string.IsNullOrEmpty(rs.Error))
                            {
                                DataAnalysis.LogInviteFacebook();
                            }
                        });
                };
        }

        // Login failure is ignored, so a failed login just shows no invite dialog.
        LoginFacebook(_inviteFriendSuccessedAction, rs =>
            {
            });
    }

    /// <summary>
    /// Shared no-op failure handler, created on the first PostFacebook call and reused after.
    /// </summary>
    private static Action<FBResult> _feedFailed;

    /// <summary>
    /// Publishes a feed story with the given title and description, a fixed link name and a cover
    /// image. successAction runs only when the result has no error; the caller is never told about
    /// a failure.
    /// </summary>
    public static void PostFacebook(string title, string description, Action successAction)
    {
        var successedAction = successAction;
        LoginFacebook(() =>
            {
                FB.Feed("", URLConstant.userGuideCover, "JallaBexRacingOnline", title, description, string.Empty, string.Empty,
                        string.Empty, string.Empty, string.Empty, null, (result) =>
                            {
                                if (string.IsNullOrEmpty(result.Error))
                                {
                                    successedAction();
                                }
                            });
            }, _feedFailed ?? (_feedFailed = (rs) => {}));
    }

    /// <summary>
    /// Turns a race length into the fraction shown in share text: HalfMile gives "1/2", while
    /// ForthMile and any other value give "1/4".
    /// </summary>
    private static string RaceLen2String(RacingLen len)
    {
        string lenstr = "";
        switch (len)
        {
            case RacingLen.HalfMile:
                lenstr = "1/2";
                break;
            case RacingLen.ForthMile:
            default:
                lenstr = "1/4";
                break;
        }

        return lenstr;
    }

    /// <summary>
    /// The string under FBShareTitles[0] becomes the post description, with {0}=name, {1}=time,
    /// {2}=length; e.g. a half-mile record of 9.5 fills in 9.5 (current culture's float format) and
    /// "1/2". The FBShareContents entry becomes the title, and the analytics tag is logged only
    /// after a successful post.
    /// </summary>
    public static void ShareNewRecord(string name, float time, RacingLen len)
    {
        string content = string.Format(StringConfig.GetString(FBShareTitles[0]), name, time, RaceLen2String(len));
        string title = StringConfig.GetString(FBShareContents[0]);

        PostFacebook(title, content, () =>
            {
                DataAnalysis.LogShareFacebook("NewRecord");
            });
    }

    /// <summary>
    /// Same pattern, with {0}=name, {1}=opponent and {2}=length; the success tag is "NewWinGame".
    /// </summary>
    public static void ShareWinGame(string name, string oppo, RacingLen len)
    {
        string content = string.Format(StringConfig.GetString(FBShareTitles[1]), name, oppo, RaceLen2String(len));
        string title = StringConfig.GetString(FBShareContents[1]);

        PostFacebook(title, content, () =>
            {
                DataAnalysis.LogShareFacebook("NewWinGame");
            });
    }

    /// <summary>
    /// Fills {0}=opponent and {1}=length, and shares its title key with the win and alone posts.
    /// </summary>
    public static void ShareLoseGame(string oppo, RacingLen len)
    {
        string content = string.Format(StringConfig.GetString(FBShareTitles[2]), oppo, RaceLen2String(len));
        string title = StringConfig.GetString(FBShareContents[1]);

        PostFacebook(title, content, () =>
            {
                DataAnalysis.LogShareFacebook("LoseGame");
            });
    }

    /// <summary>
    /// Fills {0}=car and {1}=length; the success tag is "Alone".
    /// </summary>
    public static void ShareAloneGame(string car, RacingLen len)
    {
        string content = string.Format(StringConfig.GetString(FBShareTitles[3]), car, RaceLen2String(len));
        string title = StringConfig.GetString(FBShareContents[1]);

        PostFacebook(title, content, () =>
            {
                DataAnalysis.LogShareFacebook("Alone");
            });
    }

    /// <summary>
    /// The race-result shares fill {0}=car and {1}=course and carry no race length.
    /// </summary>
    public static void ShareRaceResultWin(string car, string course)
    {
        string content = string.Format(StringConfig.GetString(FBShareTitles[4]), car, course);
        string title = StringConfig.GetString(FBShareContents[2]);

        PostFacebook(title, content, () =>
            {
                DataAnalysis.LogShareFacebook("WinResult");
            });
    }

    public static void ShareRaceResultLose(string car, string course)
    {
        string content = string.Format(StringConfig.GetString(FBShareTitles[5]), car, course);
        string title = StringConfig.GetString(FBShareContents[2]);

        PostFacebook(title, content, () =>
            {
                DataAnalysis.LogShareFacebook("LoseResult");
            });
    }

    /// <summary>
    /// Uploads the texture as a PNG with a random GUID file name, as a multipart POST to me/photos.
    /// Both callbacks are optional and null-checked; failed receives the error text from either the
    /// login or the upload.
    /// </summary>
    public static void PostToFBPhoto(Texture2D texture, System.Action success = null, System.Action<string> failed = null)
    {
        LoginFacebook(() =>
            {
                WWWForm wwwForm = new WWWForm();
                wwwForm.AddBinaryData("image", texture.EncodeToPNG(), System.Guid.NewGuid().ToString() + ".png");
                FB.API("me/photos/", Facebook.HttpMethod.POST, result =>
                    {
                        if (string.IsNullOrEmpty(result.Error))
                        {
                            if (success != null)
                            {
                                success();
                            }
                        }
                        else if (failed != null)
                        {
                            failed(result.Error);
                        }

                        Debug.LogError(result.Error + ":" + result.Text);
                    }, wwwForm);
            }, (rs) =>
                {
                    if (failed != null)
                    {
                        failed(rs.Error);
                    }

                    Debug.LogError(rs.Error);
                });
    }
}
