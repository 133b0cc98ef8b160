/*
 * Lays out a two-sided versus results panel that holds the player's and the opponent's
 * VSPanelRacerView. The status setter picks the single, win or lose look: it sets up both racer
 * views, flips the middle line and chooses the mask shaders. The intro needs AniInit first, then
 * AniMoveRightAndLeft, which slides the panel in. iTween completion callbacks then chain, by
 * method name on this object, into AniScaleBars and AniItems, which starts each racer's stat
 * reveal. The panel then slides to its resting position.
 */
using System;
using UnityEngine;

public class VSPanelView : MonoBehaviour
{
    public enum Status
    {
        Single,
        Win,
        Lose,
    }

    public VSPanelRacerView mine;
    public VSPanelRacerView opponent;
    private Sprite resultsBarSprite;
    private Sprite topTimeBarSprite;
    private Sprite bottomTimeBarSprite;
    [SerializeField]
    private Sprite middleLineSprite;
    [SerializeField]
    private Sprite leftTopMask;
    [SerializeField]
    private Sprite rightBottomMask;
    [SerializeField]
    private Sprite middleVSSprite;
    private float duration = 0.5f;
    private float delay = 0.2f;
    private float delayEachAni = 1.5f;

    void Awake()
    {
        resultsBarSprite = transform.Find("FinishSpeedBar").GetComponent<Sprite>();
        topTimeBarSprite = transform.Find("TimeTo60Bar").GetComponent<Sprite>();
        bottomTimeBarSprite = transform.Find("TimeTo100Bar").GetComponent<Sprite>();
    }

    /// <summary>
    /// The shader names passed to ChangeShaderTo must exist in the project. Lose mirrors the middle
    /// line with an x scale of -1 and switches the masks and the VS sprite to greyscale; Single and
    /// Win share the unlit look.
    /// </summary>
    public Status status
    {
        set
        {
            switch (value)
            {
                case Status.Single:
                    // 如果是单机，自己信息应该显示
                    mine.SingleInitForMine();

                    // 如果是单机，对手显示空的
                    opponent.SingleInitForOpponent();

                    // left to right
                    middleLineSprite.transform.localScale = new Vector3(1, 1, 1);
                    leftTopMask.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                    rightBottomMask.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                    middleVSSprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                    break;
                case Status.Win:
                    mine.isWinner = true;

                    opponent.isWinner = false;

                    // left to right
                    middleLineSprite.transform.localScale = new Vector3(1, 1, 1);
                    leftTopMask.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                    rightBottomMask.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                    middleVSSprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                    break;
                case Status.Lose:
                    mine.isWinner = false;
                    opponent.isWinner = true;

                    // right to left
                    middleLineSprite.transform.localScale = new Vector3(-1, 1, 1);
                    leftTopMask.ChangeShaderTo("DragRacing/GreyScale");
                    rightBottomMask.ChangeShaderTo("DragRacing/GreyScale");
                    middleVSSprite.ChangeShaderTo("DragRacing/GreyScale");
                    break;
                default:
                    break;
            }
        }
    }

    #region Animation

    public void AniInit()
    {
        // Parks the panel off-screen at x -650, hides it and its bars, and resets both racer
        // views. The mask UV is collapsed to zero height and the VS sprite is shrunk to zero so
        // the intro can grow them.
        transform.localPosition = new Vector3(-650, -37, -1);
        gameObject.SetActive(false);
        resultsBarSprite.gameObject.SetActive(false);
        topTimeBarSprite.gameObject.SetActive(false);
        bottomTimeBarSprite.gameObject.SetActive(false);

        mine.AniInit();
        opponent.AniInit();

        // init all bars' scale
        leftTopMask.meshWrapper.uv = new Rect(0, 1, 1, 0);
        middleVSSprite.transform.localScale = new Vector3(0, 0, 1);
    }

    public void AniMoveRightAndLeft()
    {
        // The object is activated first because Unity cannot start a coroutine on an inactive
        // GameObject, and AniInit leaves it inactive.
        gameObject.SetActive(true);
        StartCoroutine(_AniMoveRightAndLeft());
    }

    private System.Collections.IEnumerator _AniMoveRightAndLeft()
    {
        // Arrives at x 0 after 0.5 s with an elastic ease, and completion fires AniScaleBars. The
        // slide to x -153 starts 1.5 s after this call, which is 1.0 s after arrival.
        iTween.MoveTo(gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(0, -37, -1),
            "time", duration,
            "EaseType", iTween.EaseType.easeOutElastic,
            "oncomplete", "AniScaleBars",
            "oncompletetarget", gameObject));

        yield return new WaitForSeconds(delayEachAni);

        iTween.MoveTo(gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(-153, -37, -1),
            "time", duration,
            "EaseType", iTween.EaseType.easeInOutBack));
    }

    private void AniScaleBars()
    {
        StartCoroutine(_AniScaleBars());
    }

    /// <summary>
    /// Unrolls the mask by tweening a value from 1 to 0 through OnAniMiddleLine, pops the VS sprite
    /// in, and grows the three bars one after another.
    /// </summary>
    private System.Collections.IEnumerator _AniScaleBars()
    {
        // new mask
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 1,
            "to", 0,
            "time", 1.0f,
            "easetype", iTween.EaseType.easeOutExpo,
            "onupdate", "OnAniMiddleLine"));

        // Grows the VS sprite from the zero scale set by AniInit to full size over 0.7 s, after a
        // 0.1 s delay.
        iTween.ScaleTo(middleVSSprite.gameObject, iTween.Hash(
            "islocal", true,
            "scale", new Vector3(1, 1, 1),
            "time", 0.7f,
            "delay", 0.1f,
            "EaseType", iTween.EaseType.easeOutElastic));

        // bars scale
        resultsBarSprite.gameObject.SetActive(true);
        // ScaleFrom with x 0 makes the bar grow sideways. Its completion, 0.2 s in, fires
        // AniItems, so the stat reveal overlaps the remaining bars, which follow 0.2 s apart.
        iTween.ScaleFrom(resultsBarSprite.gameObject, iTween.Hash(
            "islocal", true,
            "scale", new Vector3(0f, 1, 1),
            "time", delay,
            "EaseType", iTween.EaseType.easeOutExpo,
            "oncomplete", "AniItems",
            "oncompletetarget", gameObject));
        yield return new WaitForSeconds(delay);

        topTimeBarSprite.gameObject.SetActive(true);
        iTween.ScaleFrom(topTimeBarSprite.gameObject, iTween.Hash(
            "islocal", true,
            "scale", new Vector3(0f, 1, 1),
            "time", delay,
            "EaseType", iTween.EaseType.easeOutExpo));
        yield return new WaitForSeconds(delay);

        bottomTimeBarSprite.gameObject.SetActive(true);
        iTween.ScaleFrom(bottomTimeBarSprite.gameObject, iTween.Hash(
            "islocal", true,
            "scale", new Vector3(0f, 1, 1),
            "time", delay,
            "EaseType", iTween.EaseType.easeOutExpo));
    }

    private void AniItems()
    {
        StartCoroutine(_AniItems());
    }

    /// <summary>
    /// Both reveals start in the same frame; the player's rows slide in from the left and the
    /// opponent's from x 48.
    /// </summary>
    private System.Collections.IEnumerator _AniItems()
    {
        mine.AniMoveResults(true);
        opponent.AniMoveResults(false);

        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Maps the tween value v to a UV rect starting at v with height 1 - v. At 0.25 the rect starts
    /// at 0.25 with height 0.75, and at 0 the mask is fully shown.
    /// </summary>
    private void OnAniMiddleLine(float value)
    {
        leftTopMask.meshWrapper.uv = new Rect(0, value, 1, 1 - value);
    }

    /// <summary>
    /// Uses the same value-to-UV mapping as OnAniMiddleLine, but applies it to the VS sprite.
    /// </summary>
    private void OnAniMiddleVS(float value)
    {
        middleVSSprite.meshWrapper.uv = new Rect(0, value, 1, 1 - value);
    }

    #endregion
}
