/*
 * Runs the world map's tutorial prompts by subscribing to WorldMapController's static load,
 * league-selected and career-click events. When the map loads, it shows the career entry guide or
 * at most one new-race guide, checked in a fixed priority order; choosing a league can show a
 * no-tip or no-nitro guide. Each guide disables the back button, and the league and new-race
 * guides re-enable it and mark their trigger done when dismissed. The career entry path runs from
 * an intro dialog to a mask, highlight and arrow over the next-race button. It ends when career
 * racing is clicked, which unloads these overlays and advances the tutorial step.
 */
using UnityEngine;

public class TutorialWorldMapBinding : MonoBehaviour
{
    WorldMap _worldMap;
    /// <summary>
    /// Records whether the last new-race arrow found its race marker; it keeps its previous value
    /// when the trigger matches none of the five races.
    /// </summary>
    bool _active = true;

    void Awake()
    {
        WorldMapController.delegateOnLeagueSelected += OnLeagueSelected;
        WorldMapController.delegateOnLoadDone += OnLoadDone;
        WorldMapController.delegateOnClickCareerRacing += OnClickCareerRacing;

        _worldMap = GetComponent<WorldMap>();
    }

    /// <summary>
    /// The events are static, so the handlers must be removed here or they would keep firing on a
    /// destroyed component.
    /// </summary>
    void OnDestroy()
    {
        WorldMapController.delegateOnLeagueSelected -= OnLeagueSelected;
        WorldMapController.delegateOnLoadDone -= OnLoadDone;
        WorldMapController.delegateOnClickCareerRacing -= OnClickCareerRacing;
    }

    void OnLoadDone()
    {
        // Map input is restored on every load because the career intro turns it off.
        WorldMapController.isMouseEnable = true;
        WorldMapController.isNextRaceClickEnable = true;

        // The checks run in priority order and stop at the first match, so at most one guide shows
        // per load; career entry outranks every race check.
        if (TutorialController.Step == TutorialController.TutorialStep.CarrerEntry)
        {
            ShowIntroduceDialog();
            BackController.isEnable = false;
            return;
        }

        if (TutorialController.CheckRankRaceTutorial())
        {
            ShowNewRaceDialog(TutorialController.TriggerTutorial.RankRace);
            BackController.isEnable = false;
            return;
        }

        if (TutorialController.CheckChallengeRaceFriendTutorial())
        {
            ShowNewRaceDialog(TutorialController.TriggerTutorial.ChallengeRaceFriend);
            BackController.isEnable = false;
            return;
        }

        if (TutorialController.CheckChallengeRaceWorldTutorial())
        {
            ShowNewRaceDialog(TutorialController.TriggerTutorial.ChallengeRaceWorld);
            BackController.isEnable = false;
            return;
        }

        if (TutorialController.CheckEliminationRaceTutorial())
        {
            ShowNewRaceDialog(TutorialController.TriggerTutorial.EliminationRace);
            BackController.isEnable = false;
            return;
        }

        if (TutorialController.CheckRandomRaceTutorial())
        {
            ShowNewRaceDialog(TutorialController.TriggerTutorial.RandomRace);
            BackController.isEnable = false;
        }
    }

    void OnLeagueSelected(LeagueSetting leagueSetting)
    {
        // The no-tip guide takes priority; the no-nitro check runs only when the no-tip condition
        // is false.
        if (!leagueSetting.isTipEnable && TutorialController.CheckNoTipTutorial())
        {
            ShowNoTipDialog();
            BackController.isEnable = false;
            return;
        }

        if (!leagueSetting.isNitroEnable && TutorialController.CheckNoNitroTutorial())
        {
            ShowNoNitroDialog();
            BackController.isEnable = false;
        }
    }

    void ShowIntroduceDialog()
    {
        // Within this class, only OnLoadDone turns these flags back on, at the next map load.
        WorldMapController.isMouseEnable = false;
        WorldMapController.isNextRaceClickEnable = false;

        var dialog = TutorialController.LoadGuideDialog();
        var dialogSetting = new TutorialGuideDialogSetting();
        // Dismissing the intro leads straight to the career racing tip, the second stage of the
        // entry path.
        dialogSetting.okAction = () =>
            {
                ShowCareerRacingTip();
            };
        dialogSetting.npcName = "BBD";
        dialogSetting.titleTip = "WORLD MAP";
        dialogSetting.message = StringConfig.GetString("tutorialCareer");
        dialogSetting.raceIconStatus = TutorialGuideDialog.RaceIconStatus.CareerRace;
        dialog.Setup(dialogSetting);
        dialog.Show(true);

        AudioController.PlayNpc(8);
    }

    void ShowCareerRacingTip()
    {
        // All three overlays are centred 0.9 to the right of the next-race button and 12.89 times
        // the panel's y scale above it, with a 143 by 45 size scaled the same way.
        var button = _worldMap.nextRace.position;
        var basePanelScaleY = _worldMap.basePanel.localScale.y;

        var mask = TutorialController.LoadMask();
        // The rect's corner is the centre minus half the size. With scale 1 and the button at
        // (100, 50), x = 100.9 - 71.5 = 29.4 and y = 62.89 - 22.5 = 40.39, giving a 143 by 45
        // rect.
        mask.HighLightedRect = new Rect(button.x + 0.9f - 143f * basePanelScaleY / 2f, button.y + 12.89f * basePanelScaleY - 45f * basePanelScaleY / 2f, 143f * basePanelScaleY, 45f * basePanelScaleY);
        mask.MaskRectangle.meshWrapper.Color = new Color(0f, 0f, 0f, 0.39215687f);
        // The mask's ok action is empty, so in this class the tip is removed only by
        // OnClickCareerRacing.
        mask.okAction = () =>
        {

        };

        var highlight = TutorialController.LoadHighLight();
        var highlightSetting = new TutorialHighLightSetting();
        highlightSetting.position = new Vector2(button.x + 0.9f, button.y + 12.89f * basePanelScaleY);
        highlightSetting.size = new Vector2(143f * basePanelScaleY, 45f * basePanelScaleY);
        highlightSetting.intensity = 1f;
        highlight.Setup(highlightSetting);

        var arrow = TutorialController.LoadArrow();
        var arrowSetting = new TutorialArrowSetting();
        // The arrow sits 100 above the button, is rotated 270 degrees about z and moves between y
        // offsets 0 and -30.
        arrowSetting.arrowPos = new Vector2(button.x, button.y + 100f);
        arrowSetting.arrowAngle = new Vector3(0f, 0f, 270f);
        arrowSetting.StartPosition = new Vector3(0f, 0f, 0f);
        arrowSetting.EndPosition = new Vector3(0f, -30f, 0f);
        arrow.Setup(arrowSetting);
        arrow.Show();
    }

    void OnClickCareerRacing()
    {
        // Acts only during the career entry step; the four overlays from the intro and tip are
        // unloaded before the step advances.
        if (TutorialController.Step == TutorialController.TutorialStep.CarrerEntry)
        {
            TutorialController.UnloadMask();
            TutorialController.UnloadGuideDialog();
            TutorialController.UnloadArrow();
            TutorialController.UnloadHighLight();
            TutorialController.NextStep();
        }
    }

    void ShowNoTipDialog()
    {
        var dialog = TutorialController.LoadGuideDialog();
        var dialogSetting = new TutorialGuideDialogSetting();
        // Dismissing unloads every tutorial overlay, records the no-tip trigger as done and
        // restores the back button that OnLeagueSelected disabled.
        dialogSetting.okAction = () =>
            {
                TutorialController.UnloadAll();
                TutorialController.MarkDone(TutorialController.TriggerTutorial.NoTip);
                BackController.isEnable = true;
            };
        dialogSetting.npcName = "BBD";
        dialogSetting.titleTip = "WORLD MAP";
        dialogSetting.message = StringConfig.GetString("tutorialNoTips");
        dialogSetting.raceIconStatus = TutorialGuideDialog.RaceIconStatus.NoTip;
        dialog.Setup(dialogSetting);
        dialog.Show(true);

        AudioController.PlayNpc(23);
    }
    void ShowNoNitroDialog()
    {
        var dialog = TutorialController.LoadGuideDialog();
        var dialogSetting = new TutorialGuideDialogSetting();
        // Same flow as the no-tip guide, recording the no-nitro trigger instead.
        dialogSetting.okAction = () =>
            {
                TutorialController.UnloadAll();
                TutorialController.MarkDone(TutorialController.TriggerTutorial.NoNitro);
                BackController.isEnable = true;
            };
        dialogSetting.npcName = "BBD";
        dialogSetting.titleTip = "WORLD MAP";
        dialogSetting.message = StringConfig.GetString("tutorialNoNitrous");
        dialogSetting.raceIconStatus = TutorialGuideDialog.RaceIconStatus.NoNitro;
        dialog.Setup(dialogSetting);
        dialog.Show(true);

        AudioController.PlayNpc(24);
    }

    void ShowNewRaceDialog(TutorialController.TriggerTutorial trigger)
    {
        var dialog = TutorialController.LoadGuideDialog();
        var dialogSetting = new TutorialGuideDialogSetting();
        // Each trigger picks its own message key, race icon and NPC voice clip. Any other trigger
        // gets an empty message, leaves the icon at its default and plays no clip.
        if (trigger == TutorialController.TriggerTutorial.RankRace)
        {
            dialogSetting.message = StringConfig.GetString("tutorialRankingMode");
            dialogSetting.raceIconStatus = TutorialGuideDialog.RaceIconStatus.RankRace;

            AudioController.PlayNpc(17);
        }
        else if(trigger == TutorialController.TriggerTutorial.ChallengeRaceFriend)
        {
            dialogSetting.message = StringConfig.GetString("tutorialFriendMode");
            dialogSetting.raceIconStatus = TutorialGuideDialog.RaceIconStatus.ChallegenFriendRace;

            AudioController.PlayNpc(19);
        }
        else if (trigger == TutorialController.TriggerTutorial.ChallengeRaceWorld)
        {
            dialogSetting.message = StringConfig.GetString("tutorialStrangerMode");
            dialogSetting.raceIconStatus = TutorialGuideDialog.RaceIconStatus.ChallengeWorldRace;

            AudioController.PlayNpc(20);
        }
        else if (trigger == TutorialController.TriggerTutorial.EliminationRace)
        {
            dialogSetting.message = StringConfig.GetString("tutorialKnockoutMode");
            dialogSetting.raceIconStatus = TutorialGuideDialog.RaceIconStatus.EliminationRace;

            AudioController.PlayNpc(21);
        }
        else if (trigger == TutorialController.TriggerTutorial.RandomRace)
        {
            dialogSetting.message = StringConfig.GetString("tutorialNpc");
            dialogSetting.raceIconStatus = TutorialGuideDialog.RaceIconStatus.RandomRace;

            AudioController.PlayNpc(22);
        }
        else
        {
            dialogSetting.message = string.Empty;
        }
        // The lambda captures trigger, so the tip shown on dismissal points at the race this
        // dialog introduced.
        dialogSetting.okAction = () =>
            {
                ShowNewRaceTip(trigger);
                TutorialController.MarkDone(trigger);
                BackController.isEnable = true;
            };
        dialogSetting.npcName = "BBD";
        dialogSetting.titleTip = "WORLD MAP";
        dialog.Setup(dialogSetting);
        dialog.Show(true);
    }

    void ShowNewRaceTip(TutorialController.TriggerTutorial trigger)
    {
        var mask = TutorialController.LoadMask();
        // The highlighted rect spans -500 to 500 on both axes, and the mask's ok action removes
        // both the mask and the arrow.
        mask.HighLightedRect = new Rect(-500f, -500f, 1000f, 1000f);
        mask.okAction = () =>
        {
            TutorialController.UnloadMask();
            TutorialController.UnloadArrow();
        };

        var arrow = TutorialController.LoadArrow();
        var arrowSetting = new TutorialArrowSetting();
        arrowSetting.arrowPos = new Vector2(25f, 80f);
        arrowSetting.arrowAngle = new Vector3(0f, 0f, 270f);
        arrowSetting.StartPosition = new Vector3(0f, 30f, 0f);
        arrowSetting.EndPosition = new Vector3(0f, 0f, 0f);
        arrow.Setup(arrowSetting);

        // Parenting the arrow to the race marker makes it follow that marker. A missing marker
        // leaves the arrow unparented and hidden, while the mask still shows.
        if (trigger == TutorialController.TriggerTutorial.RankRace)
        {
            if (_worldMap.rankRace != null)
            {
                arrow.transform.parent = _worldMap.rankRace;
                _active = true;
            }
            else
            {
                _active = false;
            }
            
        }
        else if (trigger == TutorialController.TriggerTutorial.ChallengeRaceFriend)
        {
            if (_worldMap.friendRace != null)
            {
                arrow.transform.parent = _worldMap.friendRace;
                _active = true;
            }
            else
            {
                _active = false;
            }
        }
        else if (trigger == TutorialController.TriggerTutorial.ChallengeRaceWorld)
        {
            if (_worldMap.strangerRace != null)
            {
                arrow.transform.parent = _worldMap.strangerRace;
                _active = true;
            }
            else
            {
                _active = false;
            }
        }
        else if (trigger == TutorialController.TriggerTutorial.EliminationRace)
        {
            if (_worldMap.kickoutRace != null)
            {
                arrow.transform.parent = _worldMap.kickoutRace;
                _active = true;
            }
            else
            {
                _active = false;
            }
        }
        else if (trigger == TutorialController.TriggerTutorial.RandomRace)
        {
            if (_worldMap.deadlyRace != null)
            {
                arrow.transform.parent = _worldMap.deadlyRace;
                _active = true;
            }
            else
            {
                _active = false;
            }
        }

        // This is set after parenting, so the offset is relative to the chosen marker; an
        // unparented arrow uses it relative to its original parent.
        arrow.transform.localPosition = new Vector3(25f, 80f, -10f);

        if (_active)
        {
            arrow.Show();
        }
        else
        {
            arrow.Hide();
        }
    }
}
