using DG.Tweening;
using System;
using UnityEngine;

/// <summary>
/// One tween of a TweenSequencer: scales a transform, or fades in its CanvasGroup.
/// </summary>
[Serializable]
public class GenericDotWeen
{
    public enum TweenType
    {
        Scale,
        Fade
    }

    public TweenType tweenType;
    public Transform objectToTween;
    public float duration;
    public Ease easing;
    public bool join;
    public float targetScale;

    public Tween CreateTween()
    {
        Tween tween;
        if (tweenType == TweenType.Scale)
        {
            tween = objectToTween.DOScale(targetScale, duration);
        }
        else
        {
            tween = objectToTween.GetComponent<CanvasGroup>().DOFade(1f, duration);
        }
        return tween.SetEase(easing);
    }
}
