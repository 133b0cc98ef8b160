/*
 * Animates one labelled bonus row: the row slides in from the right, or its number counts up from
 * zero, and then the number pulses to double size while a light overlay brightens and fades before
 * a particle effect plays. Awake caches the child text and light along with their starting scale
 * and alpha, and every pulse returns to those values. Callers set bonusValue before animating,
 * because the roll counts up to the stored number. AniInit hides the row and its number.
 * AniMoveLeft shows the row again, and the pulse that follows shows the number.
 */
using UnityEngine;
using System.Collections;

public class BonusValueSetter : MonoBehaviour
{
    private float _overallSpeedMilliseconds = 0.4F;
    /// <summary>
    /// These values are passed to iTween as durations in seconds, and the pulse steps below start
    /// half of _singleSpeedSeconds apart, so the tweens overlap.
    /// </summary>
    private float _singleSpeedSeconds = 0.15F;
    private float _rollNumberTime = 1.6F;

    private NativeTextSprite _bonusText;
    private RectMesh _lightRectMesh;

    private int _number;
    private float _bonusTextLocalScaleX;
    private float _lightRectMeshAlpha;

    [SerializeField]
    private ParticleSystem _celebration;

    private void Awake()
    {
        _bonusText = transform.Find("Bonus").GetComponent<NativeTextSprite>();
        // Only the X scale is kept, and the pulse applies it to X and Y alike.
        _bonusTextLocalScaleX = _bonusText.transform.localScale.x;

        _lightRectMesh = transform.Find("Bonus/Light").GetComponent<RectMesh>();
        // This is the light's resting alpha, and each pulse ramps up from it and back down to it.
        _lightRectMeshAlpha = _lightRectMesh.Color.a;

        _bonusText.textMesh.useGradient = true;
        _bonusText.textMesh.topColor = GameConstant.DarkBlueGradientColor[0];
        _bonusText.textMesh.botColor = GameConstant.DarkBlueGradientColor[1];
        _bonusText.textMesh.ApplyGradient();
    }

    public string title
    {
        set
        {
            ((NativeTextSprite)transform.Find("Text").GetComponent<NativeTextSprite>()).text = value;
        }
    }

    public int bonusValue
    {
        get
        {
            return _number;
        }
        set
        {
            // Zero is shown as a placeholder instead of a digit, while negative values keep their
            // digits.
            if(value != 0)
            {
                _number = value;
                _bonusText.text = value.ToString();
            }
            else
            {
                _number = 0;
                _bonusText.text = "--";
            }

            // Large values are shortened with integer division, so 123456 becomes 123K, while
            // 99999 still shows in full.
            if(value >= 100000)
            {
                _bonusText.text = (value / 1000) + "K";
            }
        }
    }

    public void AniInit()
    {
        gameObject.SetActive(false);
        _bonusText.gameObject.SetActive(false);
    }

    public void AniInitForTotalBonus()
    {
        // Only the text changes here, and _number keeps its value so that AniRollNumber can still
        // count up to it.
        _bonusText.text = "--";
    }

    public void AniRollNumber()
    {
        // Counts from 0 to _number over 1.6 s, redrawing through OnAniRollNumberUpdate, and then
        // runs the pulse. iTween reaches both callbacks by name through messages sent to this
        // object, so renaming either one breaks the chain without an error.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", _number, "time", _rollNumberTime,
                                                "easetype", iTween.EaseType.linear, "onupdate","OnAniRollNumberUpdate",
                                                      "oncomplete","AniBonusAndLight", "oncompletetarget", gameObject));
    }

    public void AniMoveLeft()
    {
        gameObject.SetActive(true);
        // MoveFrom jumps to local x 210, keeping y and setting z to -1, and then eases back to the
        // current position so the row slides in leftward. The pulse starts when the move
        // completes.
        iTween.MoveFrom(gameObject, iTween.Hash("islocal", true, "position", new Vector3(210, transform.localPosition.y, -1),
                             "time", _overallSpeedMilliseconds, "EaseType", iTween.EaseType.easeOutExpo,"oncomplete","AniBonusAndLight", "oncompletetarget",  gameObject));

        AudioController.Play("ItemIn");
    }

    private void AniBonusAndLight()
    {
        _bonusText.gameObject.SetActive(true);
        StartCoroutine(_AniBonusAndLight());
    }

    private IEnumerator _AniBonusAndLight()
    {
        // With _singleSpeedSeconds at 0.15 the pulse grows to 2x at 0 s, the light rises at 0.075
        // s, the text shrinks back at 0.15 s, the light fades at 0.225 s and the particles play at
        // 0.3 s. Each tween lasts 0.15 s, so they overlap.
        iTween.ScaleTo(_bonusText.gameObject, 
            iTween.Hash("islocal", true, "scale", new Vector3(_bonusTextLocalScaleX * 2, _bonusTextLocalScaleX * 2, 1), 
            "time", _singleSpeedSeconds, "EaseType", iTween.EaseType.easeOutQuad));
        yield return new WaitForSeconds(_singleSpeedSeconds / 2);
        iTween.ValueTo(gameObject, 
            iTween.Hash("from", _lightRectMeshAlpha, "to", 1.0f,  "time", _singleSpeedSeconds,
            "easetype", iTween.EaseType.easeOutQuad, "onupdate", "OnAniBonusAndLightUpdate"));
        yield return new WaitForSeconds(_singleSpeedSeconds / 2);
        
        iTween.ScaleTo(_bonusText.gameObject,
            iTween.Hash("islocal", true, "scale", new Vector3(_bonusTextLocalScaleX, _bonusTextLocalScaleX, 1),
            "time", _singleSpeedSeconds, "EaseType", iTween.EaseType.easeInQuad));
        yield return new WaitForSeconds(_singleSpeedSeconds / 2);
        iTween.ValueTo(gameObject,
            iTween.Hash("from", 1.0f, "to", _lightRectMeshAlpha, 
            "time", _singleSpeedSeconds,
            "easetype", iTween.EaseType.easeInQuad, "onupdate", "OnAniBonusAndLightUpdate"));
        
        yield return new WaitForSeconds(_singleSpeedSeconds / 2);
        PlayEffect();
    }

    public void AniLight()
    {
        StartCoroutine(_AniLight());
    } 

    private IEnumerator _AniLight()
    {
        // This is a slower flash with no scaling: the alpha rises from 0 to 1 over 0.375 s and
        // then, after the same wait, falls to the resting alpha instead of to 0.
        iTween.ValueTo(gameObject,
            iTween.Hash("from", 0, "to", 1,  "time", _singleSpeedSeconds * 2.5f,
            "easetype", iTween.EaseType.easeOutQuad, "onupdate", "OnAniBonusAndLightUpdate"));
        yield return new WaitForSeconds(_singleSpeedSeconds * 2.5f);
        iTween.ValueTo(gameObject,
            iTween.Hash("from", 1, "to", _lightRectMeshAlpha, 
            "time", _singleSpeedSeconds * 2.5f,
            "easetype", iTween.EaseType.easeInQuad, "onupdate", "OnAniBonusAndLightUpdate")); 
    }

    private void OnAniRollNumberUpdate(int value)
    {
        // This repeats the zero placeholder of bonusValue but not its K shortening, so values
        // during the roll show all their digits.
        if(value != 0)
        {
            _bonusText.text = value.ToString();
        }
        else
        {
            _bonusText.text = "--";
        }
    }

    private void OnAniBonusAndLightUpdate(float value)
    {
        // The whole colour is replaced, so any tint on the light resets to white on every update.
        _lightRectMesh.Color = new Color(1, 1, 1, value);
    }

    private void PlayEffect()
    {
        _celebration.Play();
    }
}
