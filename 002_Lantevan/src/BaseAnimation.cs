using System;
using UnityEngine;

[Serializable]
public class BaseAnimation
{
    public delegate void DelegateAnimEnd();
    public string name;
    public float duration = 1f;
    public AnimationCurve curve;
    public WrapMode wrapMode = WrapMode.Once;

    [SerializeField]
    protected bool _isPlaying;

    protected float _time;

    private DelegateAnimEnd _onAnimEnd;

    /// <summary>
    /// Set by every Play and Stop so that timing is reset before the next run.
    /// </summary>
    protected bool _needReset = true;

    public bool isPlaying
    {
        get { return _isPlaying; }
    }

    public void Play()
    {
        _isPlaying = true;
        _needReset = true;
    }

    public void Play(DelegateAnimEnd onEnd)
    {
        _onAnimEnd = onEnd;
        _isPlaying = true;
        _needReset = true;
    }

    /// <summary>
    /// Fires the end callback at most once, clearing it before the call, so the callback may set a
    /// new one; Play() without an argument keeps any earlier callback.
    /// </summary>
    public void Stop()
    {
        _isPlaying = false;
        _needReset = true;
        if (_onAnimEnd != null)
        {
            DelegateAnimEnd onEnd = _onAnimEnd;
            _onAnimEnd = null;
            onEnd();
        }

    }

    public virtual void ExcuteOn(MonoBehaviour target)
    {

    }
}
