/*
 * Drives the end-of-race bonus panel, which has six labelled rows and a total row, each a
 * BonusValueSetter. Callers set each row's bonusValue and then call AniInit, which sums the rows
 * into the total and hides them. AniMoveLeft then slides the panel in, and that chains into
 * staggered row entrances, the total's count-up and a final flash of every row.
 */
using UnityEngine;
using System.Collections;

public class DataPanelView : MonoBehaviour
{
    public BonusValueSetter perfectShifts;
    public BonusValueSetter greatShifts;
    public BonusValueSetter goodShifts;
    public BonusValueSetter decalBonus;
    public BonusValueSetter raceBonus;
    public BonusValueSetter perfectStart;
    public BonusValueSetter totalBonus;

    private float _overallSpeedMilliseconds = 0.5F;
    private float _singleInterval = 0.2F;

    private void Awake()
    {
        // Row titles are looked up by key from StringConfig, and the total row gets no title here.
        decalBonus.title = StringConfig.GetString("LabelDECALBONUS");
        goodShifts.title = StringConfig.GetString("LabelGoodShifts");
        greatShifts.title = StringConfig.GetString("LabelGreatShifts");
        perfectShifts.title = StringConfig.GetString("LabelPerfectShifts");
        perfectStart.title = StringConfig.GetString("LabelPerfectStart");
        raceBonus.title = StringConfig.GetString("LabelRaceBonus");
    }

    public void AniInit()
    {
        // This must run after every row's bonusValue is set. Zero rows add nothing, so rows of
        // 500, 0 and 1200 with the rest at zero give a total of 1700.
        totalBonus.bonusValue = decalBonus.bonusValue + goodShifts.bonusValue + greatShifts.bonusValue + perfectShifts.bonusValue + perfectStart.bonusValue + raceBonus.bonusValue;
        gameObject.SetActive(false);
        decalBonus.AniInit();
        goodShifts.AniInit();
        greatShifts.AniInit();
        perfectShifts.AniInit();
        perfectStart.AniInit();
        raceBonus.AniInit();
        // This runs last so that the placeholder replaces the total's digits while the summed
        // value stays stored for the roll.
        totalBonus.AniInitForTotalBonus();
    }

    public void AniMoveLeft()
    {
        gameObject.SetActive(true);
        // When the slide completes, iTween sends AniItems by name to this object, and that starts
        // the row sequence.
        iTween.MoveFrom(gameObject, iTween.Hash("islocal", true, "position", new Vector3(580, -6, -1),
                             "time", _overallSpeedMilliseconds, "EaseType", iTween.EaseType.easeOutExpo, "oncomplete", "AniItems", "oncompletetarget", gameObject));
    }

    private void AniItems()
    {
        StartCoroutine(_AniItems());
    }

    private IEnumerator _AniItems()
    {
        // Rows start 0.2 s apart, from the race row at 0 s to the decal row at 1.0 s. The total
        // starts counting at 0 s and pulses after its 1.6 s roll.
        totalBonus.AniRollNumber();
        raceBonus.AniMoveLeft();
        yield return new WaitForSeconds(_singleInterval);
        perfectStart.AniMoveLeft();
        yield return new WaitForSeconds(_singleInterval);
        perfectShifts.AniMoveLeft();
        yield return new WaitForSeconds(_singleInterval);
        greatShifts.AniMoveLeft();
        yield return new WaitForSeconds(_singleInterval);
        goodShifts.AniMoveLeft();
        yield return new WaitForSeconds(_singleInterval);
        decalBonus.AniMoveLeft();
        // After one more second, about 2.0 s into the sequence, every row flashes together.
        yield return new WaitForSeconds(1);

        raceBonus.AniLight();
        perfectStart.AniLight();
        perfectShifts.AniLight();
        greatShifts.AniLight();
        goodShifts.AniLight();
        decalBonus.AniLight();
    }
}
