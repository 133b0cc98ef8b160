/*
 * Draws a 16-player elimination bracket as a tree of leaf cells and match-result cells, fills it
 * from EliminationMatchController's static match detail, and lets the player drag or tap between a
 * bottom, top and whole-tree layout. Awake subscribes to the controller's static detail, join and
 * submit-status delegates, wires the touch handlers, then renders the current detail once.
 * OnDestroy removes the same three subscriptions. Each detail update destroys and rebuilds every
 * cell under three root transforms, links each parent cell to its children, fills each round from
 * the latest race list that has data, and snaps to a layout. Join and submit messages change
 * existing cells in place instead of rebuilding.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceElimination;
using Lantevan.Jallabex.Protocol.Race;

//淘汰赛对局界面
public class EliminationMatchView : MonoBehaviour
{
    /// <summary>
    /// Instantiated by CreateResultView once per match-result cell, so 8 + 4 + 2 + 1 = 15 copies
    /// per rebuild.
    /// </summary>
    public GameObject PrefabReplayUI;
    /// <summary>
    /// Instantiated by CreateLeafUser 16 times per rebuild, once for each seat from 0 to 15.
    /// </summary>
    public GameObject PrefabPlayer;
    /// <summary>
    /// Shown on the tree-state icon when the slide reaches 1 (bottom layout); the down arrow is
    /// shown when it reaches 0.
    /// </summary>
    public TextureRegion ImageUpArrow;
    public TextureRegion ImageDownArrow;

    public TouchableObject background;
    public GameObject treeStateIcon;
    public TouchableObject globalButton;
    public EliminationBottomView bottomView;
    public EliminationRemainTime remainTime;

    /// <summary>
    /// OnDetailUpdate overwrites this during Awake, so the initial value only lasts until the first
    /// render.
    /// </summary>
    private TreeState treeState = TreeState.TopTree;
    /// <summary>
    /// The index equals the seat number; after a rebuild the list always holds 16 entries, and
    /// seats with no user get placeholder cells.
    /// </summary>
    private List<EliminationTreeNode> bottomUserPlayCells;//最下面的玩家个体
    private List<MatcherResultView> Top8PlayCells;//上8进4选手
    private List<MatcherResultView> Top4PlayCells;//上4进2选手
    private List<MatcherResultView> Top2PlayCells;//上2进1选手
    private MatcherResultView Top1PlayCell;//冠亚军

    /// <summary>
    /// Three roots that SlideTree and the layout methods move as whole layers; each rebuild
    /// destroys and recreates them, and every cell under a root goes with it.
    /// </summary>
    private Transform MiddleTransform;//中层玩家
    private Transform Top8Transfrom;//上8进4选手层
    private Transform BottomTransform;//底层玩家
    
    /// <summary>
    /// SlideTree keeps this between 0 and 1: 1 is the bottom layout and 0 the top layout.
    /// </summary>
    private float slidePosition = 0;//表征滑动情况
    /// <summary>
    /// Set once per drag, when the finger first moves more than 5 units vertically from the start
    /// point; cleared on release.
    /// </summary>
    private bool background_drag = false;
    void Awake()
    {
        // The lists must exist before OnDetailUpdate runs below, because the tree builders clear
        // and refill them.
        bottomUserPlayCells = new List<EliminationTreeNode>();
        Top8PlayCells = new List<MatcherResultView>();
        Top4PlayCells = new List<MatcherResultView>();
        Top2PlayCells = new List<MatcherResultView>();
        // These delegates are static on the controller, so OnDestroy must remove the same three
        // handlers or the controller keeps calling into a destroyed view.
        EliminationMatchController.delegateOnDetailUpdate += OnDetailUpdate;
        EliminationMatchController.delegateOnUserJoin += OnPlayerJoin;
        EliminationMatchController.delegateOnUserStatusUpdate += OnUserStatusUpdate;

        background.SetDownEvent(() => { return; });
        background.SetMoveEvent(a =>
            {
                // Every 200 units of vertical drag moves the slide across the full 0-to-1 range;
                // SlideTree clamps the sum.
                SlideTree(slidePosition + a.DeltaPosition.y / 200.0f);

                if (background_drag == false)
                {
                    // Only the first crossing of the 5-unit threshold broadcasts, so the tree
                    // nodes receive NotifyTouchUpForNodes once per drag.
                    if (Mathf.Abs(a.CurPosition.y - a.StartPosition.y) > 5)
                    {
                        background_drag = true;
                        BroadcastMessage("NotifyTouchUpForNodes", a, SendMessageOptions.DontRequireReceiver);
                    }
                }
            });
        background.SetUpEvent(a =>
            {
                // Snaps to the nearer end, and a tie at 0.5 goes to 1. The tween lasts half a
                // second per unit of distance: releasing at 0.7 animates to 1 over 0.15 s, and
                // each value passes through OnAutoSlide.
                int target = 1;

                if (slidePosition >= 0.5f)
                {
                    target = 1;
                }
                else
                {
                    target = 0;
                }

                iTween.ValueTo(gameObject,
                    iTween.Hash("time", Mathf.Abs(slidePosition - target) * 0.5f, "from", slidePosition,
                        "to", (float)target,
                        "easytype", iTween.EaseType.linear,
                        "onupdate", "OnAutoSlide"));
                background_drag = false;
            });

        globalButton.SetDownEvent(() => { return true; });
        // A tap from the whole tree goes to the bottom layout; a tap from either the bottom or the
        // top layout goes to the whole tree.
        globalButton.SetClickEvent(() =>
            {
                //针对点击进行对应
                if (treeState == TreeState.WholeTree)
                {
                    DisplayTreeState(TreeState.BottomTree);
                }
                else
                {
                    DisplayTreeState(TreeState.WholeTree);
                }
            });

        // The whole tree is built here before CheckMissed, which indexes cell lists that exist
        // only after this call.
        OnDetailUpdate(EliminationMatchController.matchDetail);

        // CheckMissed uses myLevel as the local player's seat index.
        CheckMissed(EliminationMatchController.myLevel, EliminationMatchController.currentProgress);
    }

    void OnDestroy()
    {
        EliminationMatchController.delegateOnDetailUpdate -= OnDetailUpdate;
        EliminationMatchController.delegateOnUserJoin -= OnPlayerJoin;
        EliminationMatchController.delegateOnUserStatusUpdate -= OnUserStatusUpdate;
    }

    public void Show()
    {
        gameObject.SetActive(true);
        treeStateIcon.SetActive(true);
        // Every call rebuilds all cells from the controller's current detail.
        OnDetailUpdate(EliminationMatchController.matchDetail);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        treeStateIcon.SetActive(false);
    }
    /// <summary>
    /// 设置回放按钮是否可见
    /// </summary>
    /// <param name="visible"></param>
    private void SetAllReplayButtonVisible(bool visible)
    {
        // Covers the 14 result cells above the leaves. Top1PlayCell is null-checked because it
        // exists only after the first rebuild.
        for (int i = 0; i < Top2PlayCells.Count; i++)
        {
            Top2PlayCells[i].replayButtonEnabled = visible;
        }

        for (int i = 0; i < Top4PlayCells.Count; i++)
        {
            Top4PlayCells[i].replayButtonEnabled = visible;
        }

        for (int i = 0; i < Top8PlayCells.Count; i++)
        {
            Top8PlayCells[i].replayButtonEnabled = visible;
        }

        if (Top1PlayCell != null)
        {
            Top1PlayCell.replayButtonEnabled = visible;
        }
    }
    /// <summary>
    /// 设置回放按钮是否可见
    /// </summary>
    /// <param name="visible"></param>
    private void SetAllReplayButtonVisibleImmediate(bool visible)
    {
        // Covers the same cells as SetAllReplayButtonVisible but goes through
        // SetReplayButtonVisibleImmediate; only the whole-tree branch of DisplayTreeStateImmediate
        // uses this form.
        for (int i = 0; i < Top2PlayCells.Count; i++)
        {
            Top2PlayCells[i].SetReplayButtonVisibleImmediate(visible);
        }

        for (int i = 0; i < Top4PlayCells.Count; i++)
        {
            Top4PlayCells[i].SetReplayButtonVisibleImmediate(visible);
        }

        for (int i = 0; i < Top8PlayCells.Count; i++)
        {
            Top8PlayCells[i].SetReplayButtonVisibleImmediate(visible);
        }

        if (Top1PlayCell != null)
        {
            Top1PlayCell.SetReplayButtonVisibleImmediate(visible);
        }
    }

    void OnAutoSlide(float offset)
    {
        // The release handler names this method as the tween's onupdate target, so each
        // interpolated value gets the same clamp and layout as a drag.
        SlideTree(offset);
    }
    void SlideTree(float offset)
    {
        // Clamps to 0..1 and swaps the arrow only at the two ends, so values in between keep
        // whichever arrow was shown last.
        if (offset >= 1.0f)
        {
            offset = 1.0f;
            treeStateIcon.GetComponent<Sprite>().SetImageRegion(ImageUpArrow);
        }
        else if (offset <= 0.0f)
        {
            offset = 0.0f;
            treeStateIcon.GetComponent<Sprite>().SetImageRegion(ImageDownArrow);
        }
        // World positions are linear in offset. At 0.5 the top-8 layer sits at y 100, the middle
        // at 40 and the bottom at -70; at 1 they sit at 250, 130 and 30.
        Top8Transfrom.transform.position = new Vector3(0.0f, 300.0f * offset, 0.0f) + new Vector3(0.0f, -50.0f, 0.0f);
        MiddleTransform.position = new Vector3(0.0f, 180.0f * offset, 0.0f) + new Vector3(0.0f, -50.0f, 0.0f);

        BottomTransform.position = new Vector3(0.0f, 30.0f, 0.0f) + new Vector3(0.0f, -200.0f * (1.0f - offset), 0.0f);

        // The squared fades cross over: at 0.5 both layers have alpha 0.25, at 1 the bottom layer
        // is opaque and the top-8 layer invisible, and at 0 it is the reverse.
        SetChildrenAlpha(offset * offset, BottomTransform);
        SetChildrenAlpha((1.0f - offset) * (1.0f - offset), Top8Transfrom);

        // The clamped value is stored so that the next drag delta and the release snap start from
        // the position actually shown.
        slidePosition = offset;
    }

    /// <summary>
    /// 刷新选手状态
    /// </summary>
    /// <param name="matchers"></param>
    /// <param name="resultView"></param>
    /// <param name="winUserID"></param>
    /// <param name="winnerBelongsToSomeone"></param>
    private void RefreshMatchersStatus(List<EliminationRacingMatcher> matchers, List<MatcherResultView> resultView, int winUserID = -1, bool winnerBelongsToSomeone = false)
    {
        // Match i fills resultView[i], so the view list must hold at least as many cells as the
        // race list.
        for (int i = 0; i < matchers.Count; i++)
        {
            // matcher is declared inside the loop body, so each click and replay lambda keeps its
            // own match rather than the last one.
            var matcher = matchers[i];
            bool showReplayButton = false;//右下角是否含回放按钮
            // If neither side has WIN, the cell keeps the UnDeal status set at creation and gets
            // no avatar click handler. The second SetStatus flag marks the champion's seat, and
            // the third marks the seat equal to myLevel.
            if (matcher.status_A == MathResult.WIN)
            {
                resultView[i].SetStatus(MatcherResultView.Status.LeftWin, matcher.seat_A == winUserID, matcher.seat_A == EliminationMatchController.myLevel);
                showReplayButton = true;

                resultView[i].avatarView.touchableObject.SetClickEvent(() =>
                    {
                        // Reads the controller's detail at click time, not the detail this refresh
                        // was built from.
                        var leftUser = EliminationMatchController.matchDetail.users[matcher.seat_A];
                        // Your own avatar opens your profile view; anyone else's avatar opens that
                        // player's profile dialog.
                        if (leftUser.PlayerID != UserProfile.userID)
                        {
                            ProfileViewController.LoadPlayerProfileDialog(leftUser.PlayerID, true);
                        }
                        else
                        {
                            ProfileViewController.LoadMyProfileView(false);
                        }
                    });
            }
            else if (matcher.status_B == MathResult.WIN)
            {
                resultView[i].SetStatus(MatcherResultView.Status.RightWin, matcher.seat_B == winUserID, matcher.seat_B == EliminationMatchController.myLevel);
                showReplayButton = true;

                resultView[i].avatarView.touchableObject.SetClickEvent(() =>
                    {
                        var rightUser = EliminationMatchController.matchDetail.users[matcher.seat_B];
                        if (rightUser.PlayerID != UserProfile.userID)
                        {
                            ProfileViewController.LoadPlayerProfileDialog(rightUser.PlayerID, true);
                        }
                        else
                        {
                            ProfileViewController.LoadMyProfileView(false);
                        }
                    });
            }
            // The replay button is colored and wired only when both race ids are present; a
            // missing id disables it even when a winner is known.
            resultView[i].ReplayButtonColor = true;//可显示
            if (matcher.raceId_A == null ||matcher.raceId_B==null)
            {
                showReplayButton = false;
                resultView[i].ReplayButtonColor = false;//不可显示
            }
            if (showReplayButton)
            {
                resultView[i].SetReplayButtonEvent(() =>
                    {
                        EliminationMatchController.ToReplay(matcher.seat_A, matcher.seat_B, matcher.raceId_A, matcher.raceId_B);
                    });
            }
            // The submit marks come from which race ids exist. The caller passes
            // winnerBelongsToSomeone as true only after it has seen the next round's list.
            resultView[i].SetSubmitStatus(matcher.raceId_A != null, matcher.raceId_B != null, winnerBelongsToSomeone);
        }
    }

    /// <summary>
    /// Rebuilds the tree from scratch, then walks the rounds from 16 down to the final. Each row of
    /// cells is filled from the race list one level below it, and the walk stops at the first round
    /// with no data. The while loop always runs exactly once and only gives break a block to leave
    /// early.
    /// </summary>
    private void OnDetailUpdate(EliminationRacingDetail eliminationRacingDetail)
    {
        //创建树
        GenerateTreeTransform(eliminationRacingDetail.users);
        while (true)
        {
            // Holds the champion's seat, or -1 while the final has no winner. It is passed to
            // every refresh so that seat is marked in each row it reached.
            int winUserID = -1;
            treeState = TreeState.BottomTree;
            if (eliminationRacingDetail.race_2 != null && eliminationRacingDetail.race_2.Count > 0)//胜利者
            {
                if (eliminationRacingDetail.race_2[0].status_A == MathResult.WIN)
                {
                    winUserID = eliminationRacingDetail.race_2[0].seat_A;
                }
                else if (eliminationRacingDetail.race_2[0].status_B == MathResult.WIN)
                {
                    winUserID = eliminationRacingDetail.race_2[0].seat_B;
                }
            }

            //底下显示还是提示
            if (EliminationMatchController.myResult == MathResult.LOST)
            {
                bottomView.CurrentStatus = EliminationBottomView.Status.Lose;
            }
            else if (EliminationMatchController.myResult == MathResult.SUBMITTED)
            {
                bottomView.CurrentStatus = EliminationBottomView.Status.Submited;
            }
            else
            {
                bottomView.CurrentStatus = EliminationBottomView.Status.NotFinished;
            }

            // With no first-round matches yet, nothing is refreshed and the bottom layout is
            // shown.
            if (eliminationRacingDetail.race_16 == null || eliminationRacingDetail.race_16.Count == 0)//还没符合标准
            {
                break;
            }

            // Example: when race_16 is filled but race_8 is empty, the 8 first-round matches are
            // drawn into Top8PlayCells without the decided flag, and the bottom layout stays.
            if (eliminationRacingDetail.race_8 == null || eliminationRacingDetail.race_8.Count == 0)//显示上8位
            {
                RefreshMatchersStatus(eliminationRacingDetail.race_16, Top8PlayCells, winUserID);
                break;
            }

            // Once the next round exists, the previous round is redrawn with
            // winnerBelongsToSomeone set to true.
            RefreshMatchersStatus(eliminationRacingDetail.race_16, Top8PlayCells, winUserID, true);

            // From the second round on, the view opens in the top layout.
            treeState = TreeState.TopTree;
            if (eliminationRacingDetail.race_4 == null || eliminationRacingDetail.race_4.Count == 0)//显示上4位
            {
                RefreshMatchersStatus(eliminationRacingDetail.race_8, Top4PlayCells, winUserID);
                break;
            }

            RefreshMatchersStatus(eliminationRacingDetail.race_8, Top4PlayCells, winUserID, true);

            if (eliminationRacingDetail.race_2 == null || eliminationRacingDetail.race_2.Count == 0)//显示上2位
            {
                RefreshMatchersStatus(eliminationRacingDetail.race_4, Top2PlayCells, winUserID);
                break;
            }

            RefreshMatchersStatus(eliminationRacingDetail.race_4, Top2PlayCells, winUserID, true);


            // The single champion cell goes into a one-item list so RefreshMatchersStatus can
            // index it like the other rows.
            List<MatcherResultView> final = new List<MatcherResultView>();
            final.Add(Top1PlayCell);
            if (eliminationRacingDetail.race_2[0].status_A == MathResult.WIN || eliminationRacingDetail.race_2[0].status_B == MathResult.WIN)//最终完成
            {
                RefreshMatchersStatus(eliminationRacingDetail.race_2, final, winUserID, true);
                bottomView.CurrentStatus = EliminationBottomView.Status.Finished;
            }
            else
            {
                RefreshMatchersStatus(eliminationRacingDetail.race_2, final, winUserID);
            }
            break;

        }
        //设置为无动画
        DisplayTreeStateImmediate(treeState);
        // The countdown toward the controller's beginTime restarts on every update.
        remainTime.StartTimeCountTo(EliminationMatchController.beginTime);
    }

    private void CreateTransformParents()
    {
        // Destroying a root removes every cell parented under it, so the previous tree goes away;
        // Unity carries out the destroy at the end of the frame.
        if (MiddleTransform != null)
        {
            Destroy(MiddleTransform.gameObject);
        }

        MiddleTransform = new GameObject("MiddlePlayers").transform;
        MiddleTransform.parent = transform;

        if (Top8Transfrom != null)
        {
            Destroy(Top8Transfrom.gameObject);
        }
        Top8Transfrom = new GameObject("Root_Top8").transform;
        Top8Transfrom.parent = transform;


        if (BottomTransform != null)
        {
            Destroy(BottomTransform.gameObject);
        }
        BottomTransform = new GameObject("Root_FirstRound").transform;
        BottomTransform.parent = transform;
    }

    private void GenerateTreeTransform(Dictionary<byte, EliminationRacingUser> users)
    {

        // The roots must exist first, because CreateLeafUser and CreateResultView parent new cells
        // to them.
        CreateTransformParents();

        //16位玩家
        bottomUserPlayCells.Clear();
        // Seats 0 to 15 are always created; a seat missing from the dictionary gives a null user
        // and a placeholder cell.
        for (int i = 0; i < 16; i++)
        {
            EliminationRacingUser user;
            users.TryGetValue((byte)i, out user);//不保证能返回对象
            bottomUserPlayCells.Add(CreateLeafUser(user, 0, i));
        }

        CreateTop8();
        CreateTop4();
        CreateTop2();
        CreateChampion();
        // Each parent cell is linked to its two children by doubling the index: Top8PlayCells[3]
        // gets leaves 6 and 7, and Top4PlayCells[1] gets Top8PlayCells[2] and [3].
        Top1PlayCell.LeftChild = Top2PlayCells[0];
        Top1PlayCell.RightChild = Top2PlayCells[1];

        for (int i = 0; i < Top2PlayCells.Count; i++)
        {
            Top2PlayCells[i].LeftChild = Top4PlayCells[2 * i];
            Top2PlayCells[i].RightChild = Top4PlayCells[2 * i + 1];
        }

        for (int i = 0; i < Top4PlayCells.Count; i++)
        {
            Top4PlayCells[i].LeftChild = Top8PlayCells[2 * i];
            Top4PlayCells[i].RightChild = Top8PlayCells[2 * i + 1];
        }

        for (int i = 0; i < Top8PlayCells.Count; i++)
        {
            Top8PlayCells[i].LeftChild = bottomUserPlayCells[2 * i];
            Top8PlayCells[i].RightChild = bottomUserPlayCells[2 * i + 1];
        }
    }

    /// <summary>
    /// Sets the submit flag on the child cell that holds the seat in the given round; rounds
    /// outside 1 to 4 are ignored.
    /// </summary>
    void OnUserStatusUpdate(PublishSubmitEliminationResult status)
    {
        if (status.round == 1)//更新Top8
        {
            // Mathf.Pow returns a float, and the int cast is exact for these small powers of two.
            // Round 1 uses pos = seat / 2 and the seat's parity, so seat 5 gives
            // Top8PlayCells[2].RightChild, which is leaf 5.
            int pos = (int)status.seat / (int)Mathf.Pow(2, status.round);

            bool isLeft = (status.seat % 2) == 0;

            if (isLeft)
            {
                Top8PlayCells[pos].LeftChild.submit = true;
            }
            else
            {
                Top8PlayCells[pos].RightChild.submit = true;
            }
        }
        else if (status.round == 2)//更新Top4
        {
            // Here pos = seat / 4 and the side comes from seat / 2. Seat 5 gives pos 1, and 5 / 2
            // = 2 is even, so it marks Top4PlayCells[1].LeftChild, the Top8 cell covering seats 4
            // and 5.
            int pos = (int)status.seat / (int)Mathf.Pow(2, status.round);

            bool isLeft = (status.seat / (int)Mathf.Pow(2, status.round - 1)) % 2 == 0;

            if (isLeft)
            {
                Top4PlayCells[pos].LeftChild.submit = true;
            }
            else
            {
                Top4PlayCells[pos].RightChild.submit = true;
            }
        }
        else if (status.round == 3)//更新Top2
        {
            // Here pos = seat / 8 and the side comes from seat / 4. Seat 5 gives pos 0, and 5 / 4
            // = 1 is odd, so it marks Top2PlayCells[0].RightChild, which covers seats 4 to 7.
            int pos = (int)status.seat / (int)Mathf.Pow(2, status.round);

            bool isLeft = (status.seat / (int)Mathf.Pow(2, status.round - 1)) % 2 == 0;

            if (isLeft)
            {
                Top2PlayCells[pos].LeftChild.submit = true;
            }
            else
            {
                Top2PlayCells[pos].RightChild.submit = true;
            }
        }
        else if (status.round == 4)//更新Top1
        {
            // There is only one final cell, so only the side is needed: seats 0 to 7 are left and
            // seats 8 to 15 are right.
            bool isLeft = (status.seat / (int)Mathf.Pow(2, status.round - 1)) % 2 == 0;

            if (isLeft)
            {
                Top1PlayCell.LeftChild.submit = true;
            }
            else
            {
                Top1PlayCell.RightChild.submit = true;
            }
        }
    }

    void OnPlayerJoin(PublishJoinEliminationRacing player)
    {
        // Writes the seat into matchDetail.race_8 at index seat / 2, even seats as A and odd seats
        // as B; for example, seat 7 sets race_8[3].seat_B. The tree is not rebuilt.
        int level = player.seat / 2;

        bool isLeft = (player.seat % 2) == 0;

        if (isLeft)
        {
            EliminationMatchController.matchDetail.race_8[level].seat_A = player.seat;
        }
        else
        {
            EliminationMatchController.matchDetail.race_8[level].seat_B = player.seat;
        }
        // The leaf at that seat is changed in place: the placeholder gives way to the joined
        // user's avatar and frame.
        bottomUserPlayCells[player.seat].UnknowVisible = false;
        bottomUserPlayCells[player.seat].avatarView.SetAvatarID((int)player.joinedUser.Model, player.joinedUser.PlayerID, player.joinedUser.UserName);
        bottomUserPlayCells[player.seat].avatarView.frame = player.joinedUser.Achivement;
    }

    private void CreateTop8()
    {
        // Cleared because every rebuild creates fresh cells; level 1 is the row directly above the
        // leaves.
        Top8PlayCells.Clear();
        for (int i = 0; i < 8; i++)
        {
            Top8PlayCells.Add(CreateResultView(1, i));
        }
    }

    private void CreateTop4()
    {
        Top4PlayCells.Clear();
        for (int i = 0; i < 4; i++)
        {
            Top4PlayCells.Add(CreateResultView(2, i));
        }
    }

    private void CreateTop2()
    {
        Top2PlayCells.Clear();
        for (int i = 0; i < 2; i++)
        {
            Top2PlayCells.Add(CreateResultView(3, i));
        }
    }

    private void CreateChampion()
    {
        // Level 4 at position 0 lands at x 0, the center of the 16 leaves, and at y 165.
        Top1PlayCell = CreateResultView(4, 0);

    }

    /// <summary>
    /// 设置孩子的透明度
    /// </summary>
    /// <param name="alpha"></param>
    /// <param name="go"></param>
    private void SetChildrenAlpha(float alpha, Transform go)
    {
        if (go.GetChildCount() == 0)
        {
            return;
        }
        // Recurses depth-first, so every descendant's RectMesh gets the alpha, not just the direct
        // children.
        for (int i = 0; i < go.GetChildCount(); i++)
        {
            var temp = go.GetChild(i).GetComponent<RectMesh>();
            if (temp != null)
            {
                temp.Color = new Color(temp.Color.r, temp.Color.r, temp.Color.r, alpha);
            }
            SetChildrenAlpha(alpha, go.GetChild(i));
        }
    }

    private EliminationTreeNode CreateLeafUser(EliminationRacingUser user, int level, int pos)
    {
        var tempUser = user;
        EliminationTreeNode playcell = (Object.Instantiate(PrefabPlayer) as GameObject).GetComponent<EliminationTreeNode>();

        if (user == null)
        {
            playcell.UnknowVisible = true;
        }
        else
        {
            playcell.avatarView.SetAvatarID((int)user.Model, user.PlayerID, user.UserName);
            playcell.avatarView.frame = user.Achivement;
            playcell.avatarView.touchableObject.SetClickEvent(() =>
                {
                    if (tempUser.PlayerID != UserProfile.userID)
                    {
                        ProfileViewController.LoadPlayerProfileDialog(tempUser.PlayerID, true);
                    }
                    else
                    {
                        ProfileViewController.LoadMyProfileView(false);
                    }
                });
            playcell.SetHighLight(tempUser.PlayerID, tempUser.Achivement);
        }
        playcell.UnknowVisible = user == null;

        playcell.transform.parent = BottomTransform;
        // Leaves sit 50 units apart at y -115, from x -375 for seat 0 to x 375 for seat 15.
        playcell.position2D = new Vector2(-375.0f + pos * 50, -115.0f);

        return playcell;
    }

    private MatcherResultView CreateResultView(int level, int pos)
    {
        MatcherResultView resultview = (Object.Instantiate(PrefabReplayUI) as GameObject).GetComponent<MatcherResultView>();

        // x is the midpoint of the leaves under the cell, and y rises 70 per level. Level 1,
        // position 0: offset (0*2+1)*25 = 25, so x = -350 (between leaves 0 and 1) and y = -45.
        // Level 2, position 1: offset (1*2+1)*25 = 75 plus 1*200, so x = -100 (centered over
        // leaves 4 to 7) and y = 25.
        resultview.position2D = new Vector2(-375.0f + ((level == 0 ? 0.0f : ((Mathf.Pow(2, level - 1) - 1.0f) * 2 + 1.0f) * 25.0f)) + pos * 50 * Mathf.Pow(2, level), -115.0f + 70.0f * level);

        // First-round cells live under the bottom root so they fade with it, while their avatar
        // and match line move to the middle root and slide on their own. All higher cells go under
        // the top-8 root.
        if (level == 1)
        {
            resultview.FirstInitialBottomPosition(25.0f, 70.0f - 35);
            resultview.transform.parent = BottomTransform;
            resultview.avatarView.transform.parent = MiddleTransform;
            resultview.matchLine.transform.parent = MiddleTransform;
        }
        else
        {
            // Passes half the horizontal gap between the cell's two children (50 at level 2, where
            // the child cells are 100 apart) and half of the 70-unit row step.
            resultview.InitialPosition(50.0f * Mathf.Pow(2, level - 1) / 2.0f, 70.0f - 35);
            resultview.transform.parent = Top8Transfrom;
        }

        //设置默认状态
        resultview.SetStatus(MatcherResultView.Status.UnDeal, false, false);
        return resultview;
    }


    /// <summary>
    /// 切换树的形态
    /// </summary>
    /// <param name="state"></param>
    private void DisplayTreeStateImmediate(TreeState state)
    {
        // Builds the same layouts as DisplayTreeState but applies them at once. For the bottom and
        // top layouts it then calls SlideTree, which overrides the root positions just set and
        // applies the matching fades.
        treeState = state;

        if (state == TreeState.WholeTree)
        {
            treeStateIcon.SetActive(false);
            background.IsTouchEnable = false;

            SetAllReplayButtonVisibleImmediate(false);
            for (int i = 0; i < Top8PlayCells.Count; i++)
            {
                // Whole tree: first-round cells drop to local y -45, every layer sits fully opaque
                // at the origin, and dragging and replay buttons are off.
                Top8PlayCells[i].localPosition2D = new Vector2(Top8PlayCells[i].localPosition2D.x, -70.0f + 25.0f);
                Top8PlayCells[i].InitialBottomPosition(25.0f, 70.0f - 35);
            }

            SetChildrenAlpha(1.0f, BottomTransform);
            SetChildrenAlpha(1.0f, Top8Transfrom);

            Top8Transfrom.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            MiddleTransform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            BottomTransform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        }
        else
        {
            background.IsTouchEnable = true;
            SetAllReplayButtonVisible(true);
            for (int i = 0; i < Top8PlayCells.Count; i++)
            {
                // Bottom and top layouts: first-round cells rise to local y 55 and dragging is
                // enabled.
                Top8PlayCells[i].localPosition2D = new Vector2(Top8PlayCells[i].localPosition2D.x, 55.0f);
                Top8PlayCells[i].InitialBottomPosition(25.0f, 70.0f + 15);
            }

            Top8Transfrom.localPosition = new Vector3(0.0f, 350.0f, 0.0f);
            MiddleTransform.localPosition = new Vector3(0.0f, 130.0f, 0.0f);
            BottomTransform.localPosition = new Vector3(0.0f, 30.0f, 0.0f);
        }
        if (state == TreeState.BottomTree)
        {
            // SlideTree(1) makes the bottom layer fully opaque and the top-8 layer invisible;
            // SlideTree(0) does the reverse.
            SlideTree(1.0f);
            treeStateIcon.SetActive(true);
            treeStateIcon.GetComponent<Sprite>().SetImageRegion(ImageUpArrow);
        }
        else if (state == TreeState.TopTree)
        {
            SlideTree(0.0f);
            treeStateIcon.SetActive(true);
            treeStateIcon.GetComponent<Sprite>().SetImageRegion(ImageDownArrow);
        }


    }
    /// <summary>
    /// 切换树的形态
    /// </summary>
    /// <param name="state"></param>
    private void DisplayTreeState(TreeState state)
    {
        // The animated form, used by the tap toggle: the roots tween over 0.5 s with ease-out
        // cubic. Unlike the immediate form it never calls SlideTree, so outside the whole-tree
        // case slidePosition and the fades stay as they were.
        treeState = state;

        if (state == TreeState.WholeTree)
        {
            treeStateIcon.SetActive(false);
            background.IsTouchEnable = false;

            SetAllReplayButtonVisible(false);
            for (int i = 0; i < Top8PlayCells.Count; i++)
            {
                Top8PlayCells[i].localPosition2D = new Vector2(Top8PlayCells[i].localPosition2D.x, -70.0f + 25.0f);
                Top8PlayCells[i].InitialBottomPosition(25.0f, 70.0f - 35);
            }

            SetChildrenAlpha(1.0f, BottomTransform);
            SetChildrenAlpha(1.0f, Top8Transfrom);

            iTween.MoveTo(Top8Transfrom.gameObject, iTween.Hash("position", new Vector3(0.0f, 0.0f, 0.0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
            iTween.MoveTo(MiddleTransform.gameObject, iTween.Hash("position", new Vector3(0.0f, 0.0f, 0.0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
            iTween.MoveTo(BottomTransform.gameObject, iTween.Hash("position", new Vector3(0.0f, 0.0f, 0.0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));

        }
        else
        {
            background.IsTouchEnable = true;
            SetAllReplayButtonVisible(true);
            for (int i = 0; i < Top8PlayCells.Count; i++)
            {
                Top8PlayCells[i].localPosition2D = new Vector2(Top8PlayCells[i].localPosition2D.x, 55.0f);
                Top8PlayCells[i].InitialBottomPosition(25.0f, 70.0f + 15);
            }

            iTween.MoveTo(Top8Transfrom.gameObject, iTween.Hash("position", new Vector3(0.0f, 350.0f, 0.0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
            iTween.MoveTo(MiddleTransform.gameObject, iTween.Hash("position", new Vector3(0.0f, 130.0f, 0.0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
            iTween.MoveTo(BottomTransform.gameObject, iTween.Hash("position", new Vector3(0.0f, 30.0f, 0.0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));

        }
        if (state == TreeState.BottomTree)
        {
            treeStateIcon.SetActive(true);
            treeStateIcon.GetComponent<Sprite>().SetImageRegion(ImageUpArrow);
        }
        else if (state == TreeState.TopTree)
        {
            treeStateIcon.SetActive(true);
            treeStateIcon.GetComponent<Sprite>().SetImageRegion(ImageDownArrow);
        }
    }
    /// <summary>
    /// 检查当前玩家是否未参赛
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="progress"></param>
    private void CheckMissed(int userId, EliminationMatchController.Progress progress)
    {
        // myLevel is treated as a seat, and each case reads the submit flag of the cell covering
        // that seat in the given round. Seat 11, for example, reads Top8PlayCells[5],
        // Top4PlayCells[2] or Top2PlayCells[1]. Reaching the champion round counts as finished.
        switch (progress)
        {
            case EliminationMatchController.Progress.Top1:
                EliminationMatchController.isFinishedLastMatch = true;
                break;
            case EliminationMatchController.Progress.Top2:
                EliminationMatchController.isFinishedLastMatch = Top2PlayCells[userId / 8].submit;
                break;
            case EliminationMatchController.Progress.Top4:
                EliminationMatchController.isFinishedLastMatch = Top4PlayCells[userId / 4].submit;
                break;
            case EliminationMatchController.Progress.Top8:
                EliminationMatchController.isFinishedLastMatch = Top8PlayCells[userId / 2].submit;
                break;
            case EliminationMatchController.Progress.Top16:
                EliminationMatchController.isFinishedLastMatch = bottomUserPlayCells[userId].submit;
                break;
            // Any other stage leaves isFinishedLastMatch unchanged.
            default://不可能
                break;
        }
    }
}
