using System;
using System.Collections.Generic;
using System.Reflection;
using GameServer;
using Lantevan.JallaBex.Protocol.Client;
using UnityEngine;
using Xunit;

/// <summary>What the job tests share: a view's wired parts, the views shown, and the taps that reach the jobs.</summary>
public abstract class JobTest
{
	// A serialized or private field of a view, by its name.
	protected static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
	}

	protected static T Find<T>() where T : UnityEngine.Object
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	protected static void Click(TouchableObject touchable)
	{
		GameSession.Tap(touchable);
	}

	// A tap once the control can be pressed (one that comes in by an animation is enabled at its end).
	protected static void ClickWhenPressable(TouchableObject touchable)
	{
		GameSession.StepUntil(() => GameSession.Pressable(touchable));
		Click(touchable);
	}

	// The shown tutorial hint's OK.
	protected static void ClickGuideOk()
	{
		GameSession.StepUntil(() => Find<TutorialGuideDialog>() != null && !Find<TutorialGuideDialog>().IsClose);
		ClickWhenPressable(Field<CommonButton>(Find<TutorialGuideDialog>(), "okButton").touchableObject);
	}

	// Whether the server holds the tutorial hint done (TutorialController keeps the hints done as a custom property).
	protected static bool HeldDone(PlayerState player, TutorialController.TriggerTutorial hint)
	{
		List<byte> saved;
		return player.properties.TryGetValue("Tutorial", out saved) && StorageManager.binaryToTBase<TutorialCustomData>(saved.ToArray()).TutorialTrigger.Contains((int)hint);
	}

	protected static bool Shows<T>() where T : IDialog
	{
		T dialog = Find<T>();
		return dialog != null && !dialog.IsHide;
	}

	protected static void ClickOk<T>() where T : IDialog
	{
		T dialog = Find<T>();
		Assert.False(dialog.IsHide);
		Click(Field<CommonButton>(dialog, "btn_ok").touchableObject);
	}

	// The garage top bar's back button.
	protected static TouchableObject GarageBack()
	{
		return Field<CommonButton>(Field<TopBar>(Find<GarageUI>(), "topbar_"), "m_backButton").touchableObject;
	}

	// The garage top bar's back button, leading to the entry page with the game still running.
	protected static void BackToEntry()
	{
		ClickWhenPressable(GarageBack());
		Assert.False(Engine.quitRequested);
		Assert.Equal(GaragePageController.PageType.Entry, GaragePageController.CurrentPage);
	}

	// The garage's race tile: the world map, once it holds the server's leagues.
	protected static WorldMap ToWorld()
	{
		GameSession.TapTile("LabelRace");
		GameSession.StepUntil(() => Engine.loadedScene == "world" && Find<WorldMap>() != null && WorldSetting.LeagueIds.Count > 0);
		return Find<WorldMap>();
	}

	// A league's marker on the map, then its panel's start button and, where that opens the car list, the list's race button.
	protected static void RaceLeague(Transform marker)
	{
		Click(marker.GetComponent<TouchableObject>());
		RacingInfoPanelView panel = Find<RacingInfoPanelView>();
		Click(Field<Sprite>(panel, "hgm").touchableObject);
		Sprite race = Field<Sprite>(panel, "ࣉ");
		if (race.gameObject.activeSelf)
		{
			Click(race.touchableObject);
		}
	}

	// A tap that leads to the career page (the map's next-race marker, a race's end page's next button):
	// the page, once its Start has laid it out.
	protected static TrainingView ToCareerPage(TouchableObject button)
	{
		bool loaded = false;
		Action onLoaded = () => loaded = true;
		TrainingController.delegateOnLoadDone += onLoaded;
		try
		{
			ClickWhenPressable(button);
			GameSession.StepUntil(() => loaded);
		}
		finally
		{
			TrainingController.delegateOnLoadDone -= onLoaded;
		}
		return Find<TrainingView>();
	}

	// Runs the race to its end page. Shifting holds the start button up to the launch point while
	// the lights count down, then taps gear-up at each gear's best shift point.
	protected static RacingResult RunToEndPage(bool shifting)
	{
		GameSession.StepUntil(() => RacingObserver.Instance != null && RacingObserver.Instance.status == RacingStatus.Ready, 3000);
		Car car = Field<Car>(RacingObserver.Instance, "myCar");
		RacingUIView ui = Find<RacingUIView>();
		bool pressed = false;
		RacingResult shown = null;
		Action<RacingResult> onShow = result => shown = result;
		EndPageController.delegateOnShow += onShow;
		GameSession.StepUntil(() =>
		{
			SpeedHelper engine = car.speedHelper;
			// The pedal and the gear-up button take touches once the cars' roll-in is done.
			if (shifting && RacingObserver.Instance.status == RacingStatus.Ready && pressed != engine.RpmIntake < engine._shiftPoint
				&& GameSession.Pressable(ui.bootStrapView.touchableObject))
			{
				pressed = !pressed;
				GameSession.Touch(ui.bootStrapView.touchableObject, pressed);
			}
			else if (shifting && engine.isCurrentCanGearUp && engine.RpmIntake >= car.carProfile.GetBestShiftPointByGear(engine.GetCurrentGear())
				&& GameSession.Pressable(ui.gearUpView.touchableObject))
			{
				GameSession.Touch(ui.gearUpView.touchableObject, true);
			}
			return shown != null;
		}, 8000);
		EndPageController.delegateOnShow -= onShow;
		Assert.True(shown.ISRacingEnd);
		return shown;
	}
}
