/*
 * Plays the pre-race roll-in after loading. Both cars start 10 units behind their marks and are
 * tweened forward while the main camera moves to its starting view and the racing UI is disabled.
 * The end of the player's car tween tells RacingController the start action is done.
 */
using UnityEngine;

public class CarActionBeforeRace : MonoBehaviour {

    private Car m_myCar;
    private Car m_oppCar;

    /// <summary>
    /// These start at -10 to match the tweens' from value, so the offsets from each update add up
    /// to exactly 10 units.
    /// </summary>
    private float m_MyCarCurrentZ = -10;
    private float m_OppCarCurrentZ = -10;

    void Awake()
    {
        RacingLoader.delegateOnLoadFinished += OnLoadFinished;
    }

    void OnDestroy()
    {
        RacingLoader.delegateOnLoadFinished -= OnLoadFinished;
    }

    void OnLoadFinished(RacingLoader.Context context)
    {
        m_myCar = context.myCar;
        context.myCar.transform.position = GameConstant.kCarStartedPos - new Vector3(0, 0, 10);
        iTween.ValueTo(context.myCar.gameObject, iTween.Hash("from", -10, "to", 0, "time", 3, "delay", 0.5f, "onupdate", "OnMyCarUpdate", "onupdatetarget", gameObject,
            "easetype", iTween.EaseType.easeInOutQuad
            , "oncompletetarget", gameObject,
            "oncomplete", "OnComplete"));

        if (context.oppCar != null)
        {
            m_oppCar = context.oppCar;
            context.oppCar.transform.position = GameConstant.kCarArrivePos - new Vector3(0, 0, 10);
            iTween.ValueTo(context.oppCar.gameObject, iTween.Hash("from", -10, "to", 0, "time", 3,
                "onupdate", "OnOppCarUpdate", "onupdatetarget", gameObject,
                "easetype", iTween.EaseType.easeInOutQuad));
        }


        iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", new Vector3(5.04f, 1.612f, 0.440f), "time", 4));
        iTween.RotateTo(Camera.main.gameObject, iTween.Hash("rotation", new Vector3(17.47f, 248.16f, 356f), "time", 4));
        RacingUIController.disableUI();
    }


    /// <summary>
    /// Runs only when the player's car tween ends. If an AI race setting is present, the race is
    /// also made ready at once.
    /// </summary>
    void OnComplete()
    {
        RacingController.DoneStartAction();
        if (RacingController.AIRacingSetting != null)
        {
            RacingController.Ready();
        }
    }

    /// <summary>
    /// Each tween value becomes a step: going from -10 to -7 runs the car 3 units, turning its
    /// wheels as it moves.
    /// </summary>
    void OnMyCarUpdate(float value)
    {
        float offset = value - m_MyCarCurrentZ;
        m_myCar.Run(offset);
        m_MyCarCurrentZ = value;
    }

    void OnOppCarUpdate(float value)
    {
        float offset = value - m_OppCarCurrentZ;
        m_oppCar.Run(offset);
        m_OppCarCurrentZ = value;
    }

}
