/*
 * Runs the training screen: a top bar, a chat panel and a row of opponent cards built from
 * TrainingController's current and next trainings. Start swaps the next training into current,
 * then picks one of three transitions: a new NPC, the next race against the same NPC, or only
 * presenting the current race. Page-change events hide this screen on leaving the main page and
 * show it again on return. While it is disabled, iTween animations on it and its children are
 * paused.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class TrainingView : MonoBehaviour
{
    public GameObject PrefabTrainingItem;
    public GameObject PrefabTopBar;

    private TopBar topBar;
    public TrainingChatView chatView;

    [SerializeField]
    NativeTextSprite labelProgress;
    [SerializeField]
    GameObject ItemParent;
    [SerializeField]
    private Transform tranItems;

    private TrainningItemView itemPre;
    private TrainningItemView itemCurrent;
    private TrainningItemView itemNext;

    private TrainningItemView itemToBeKilled;
    

    private void Awake()
    {
        // Detaches the item container to the scene root, so it no longer follows this object's
        // transform or gets deactivated along with it.
        tranItems.parent = null;

        topBar = (Instantiate(PrefabTopBar) as GameObject).GetComponent<TopBar>();
        

        // top bar
        topBar.SetBackEvent(() =>
        {
            TrainingController.Back();
        });

        // chat view
        chatView.SetRaceEvent(() => 
        {
            // The race button plays the oil effect first and only enters training from the
            // effect's completion callback.
            EffectManager.PlayOilEffect(()=>
            {
                TrainingController.ToTraining();
            });
        });

        // Removed again in OnDestroy, so the controller's event stops calling this view once it is
        // destroyed.
        TrainingController.delegateOnPageChange += OnPageChange;
    }

    private void OnDestroy()
    {
        TrainingController.delegateOnPageChange -= OnPageChange;
    }

    private void OnPageChange(TrainingController.Page oldPage, TrainingController.Page newPage)
    {
        // unload
        switch (oldPage)
        {
            case TrainingController.Page.Task:
                TaskController.Unload();
                break;
            case TrainingController.Page.Main:
                gameObject.SetActive(false);
                // Resets the chat to the full current text, so after returning it appears without
                // typing.
                chatView.SetContent( TrainingController.CurrentTraining.content);
                break;
            default:
                break;
        }
        
        // load
        switch (newPage)
        {
            case TrainingController.Page.Task:
                TaskController.Load();
                break;
            case TrainingController.Page.Main:
                gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    private void InitCurrentItem(Training training)
    {
        if (itemCurrent == null)
        {
            itemCurrent = CreateItem();
        }

        itemCurrent.InitViewFrom(training);
    }


    private void InitNextItem(Training training)
    {
        int npcIndex = training.conf.npcIndex;
        // There is no next card for the last NPC: with LevelCount 10 and npcIndex 9 the check
        // fails and itemNext is left unchanged.
        if (npcIndex + 1 < TrainingController.LevelCount)
        {
            if (itemNext == null)
            {
                itemNext = CreateItem();
            }
            itemNext.avatarView.avatarImage = AvatarImagesManager.LoadDefaultAvatar(training.conf.nextNpcIconID);
            itemNext.ToBeNextOne();
        }
    }

    private void InitPreItem(Training training)
    {
        // A negative preNpcIconID means there is no previous NPC card to show.
        if (training.conf.preNpcIconID >= 0)
        {
            if (itemPre == null)
            {
                itemPre = CreateItem();
            }
            itemPre.avatarView.avatarImage = AvatarImagesManager.LoadDefaultAvatar(training.conf.preNpcIconID);
            itemPre.ToBePreOne();
        }
    }

    private void FinishAnimation()
    {
        StopAllCoroutines();

        InitPreItem(TrainingController.CurrentTraining);
        InitCurrentItem(TrainingController.CurrentTraining);
        InitNextItem(TrainingController.CurrentTraining);

        itemCurrent.ToBeMain();

        chatView.SetContent( TrainingController.CurrentTraining.content);
    }

    private void OnDisable()
    {
        // The true argument pauses tweens on child objects as well; OnEnable resumes them the same
        // way.
        iTween.Pause(this.gameObject, true);
    }

    private void OnEnable()
    {
        iTween.Resume(this.gameObject, true);
    }

    private void ToNextNPC(Training t)
    {  
        // The current card snaps to the main layout and, after one second, starts sliding to the
        // previous slot. As that slide begins, the old previous card slides out and the next card,
        // already filled from t, starts moving to main after a further second. When that move
        // begins, the chat shows t and a fresh card for the NPC after t slides into the next slot.
        itemCurrent.ToBeMain();
        itemCurrent.avatarView.gearCount = 0;
        itemNext.InitViewFrom(t);

        itemCurrent.StartToBeKilled(1, delegate()
        {
            if (itemPre != null)
            {
                itemPre.StartToBeDisappear();
            }

            itemNext.StartToBeMain(1f, delegate()
            {
                chatView.raceImage = AvatarImagesManager.LoadDefaultAvatar(t.conf.npcIconID);
                chatView.StartShow();
                chatView.StartPrintContent(t.content);

                itemToBeKilled = CreateItem();
                itemToBeKilled.avatarView.avatarImage = AvatarImagesManager.LoadDefaultAvatar(t.conf.nextNpcIconID);
                itemToBeKilled.StartToBeNextOne();

                // Assumes four races per level: level 2, race 1 with LevelCount 10 gives 9 of 40,
                // which displays as 10/40.
                SetProgress(UserProfile.TrainingLevel * 4 + UserProfile.TrainingRace, TrainingController.LevelCount * 4);
               
            });
        });

    }

    private void ToNextRace(Training t)
    {
        Training newt = t;
        // For the same NPC the card stays in place; one second later its bars animate from the old
        // car's values to the new car's. The delayed action checks itemCurrent for null before
        // using it.
        itemCurrent.StartToBeMain(0f, () => { });
        chatView.raceImage = AvatarImagesManager.LoadDefaultAvatar(newt.conf.npcIconID);
        chatView.StartShow();
        chatView.StartPrintContent(newt.content);

        GameTimer.instance.ExecuteDelay(() =>
            {
                if (itemCurrent != null)
                {
                    itemCurrent.StartValueAniminationTo(newt);
                }
            }, 1, this.gameObject);
    }


    private void ToCurrentRace(Training t)
    {
        itemCurrent.StartToBeMain(0f, () => { });
        chatView.raceImage = AvatarImagesManager.LoadDefaultAvatar(t.conf.npcIconID);
        chatView.StartShow();
        chatView.StartPrintContent(t.content);
    }
    
    
    private void Start()
    {
        DialogManager.UnloadDialog<SceneLoadingDialog>();
        DialogManager.UnloadDialog<BootstrapLoading>();
        topBar.Show();
        
        TrainingController.LoadDone();

        SetProgress(UserProfile.TrainingLevel * 4 + UserProfile.TrainingRace, TrainingController.LevelCount * 4);

        // Both are read before ExchangeNextToCurrent, so the cards are laid out for the old
        // current training while the next one drives the transition.
        Training itrainingCurrent = TrainingController.CurrentTraining;
        Training itrainingNext = TrainingController.NextTraining;

        if (itrainingNext != null)
        {
            TrainingController.ExchangeNextToCurrent();
        }

        if (TrainingController.CurrentTraining != null)
        {
            InitCurrentItem(itrainingCurrent);
            InitNextItem(itrainingCurrent);
            InitPreItem(itrainingCurrent);

            if (itrainingNext != null)
            {
                // A different npcName means a new opponent; the same name means another race
                // against the same opponent.
                if (itrainingNext.conf.npcName != itrainingCurrent.conf.npcName)
                {                    
                    ToNextNPC(itrainingNext);
                }
                else
                {
                    ToNextRace(itrainingNext);
                }
            }
            else
            {
                ToCurrentRace(itrainingCurrent);
            }
        }
    }

    private TrainningItemView CreateItem()
    {
        TrainningItemView item = (Instantiate(PrefabTrainingItem) as GameObject).GetComponent<TrainningItemView>();

        item.transform.parent = ItemParent.transform;
        // Every new card starts at this anchor, and callers then snap or tween it to its slot.
        item.transform.localPosition = new Vector3(0, 38, -1);

        return item;
    }

    public void SetProgress(int progress, int maxProgress)
    {
        // Shows the count one-based, so progress 0 of 40 displays as 1/40.
        labelProgress.text = progress + 1 + "/" + maxProgress;
    }    

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Space))
        {
            TrainingController.ToPage(TrainingController.Page.Task);
        }
    }
}
