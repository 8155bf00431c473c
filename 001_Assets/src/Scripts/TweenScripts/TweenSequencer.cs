using DG.Tweening;
using System;
using System.Collections.Generic;

/// <summary>
/// A sequence of tweens: each one plays after the previous one, or together with it when it is marked to join.
/// </summary>
[Serializable]
public class TweenSequencer
{
    public List<GenericDotWeen> tweensArray = new List<GenericDotWeen>();

    public void StartSequence()
    {
        Sequence sequence = DOTween.Sequence();
        for (int i = 0; i < tweensArray.Count; i++)
        {
            if (tweensArray[i].join)
            {
                sequence.Join(tweensArray[i].CreateTween());
            }
            else
            {
                sequence.Append(tweensArray[i].CreateTween());
            }
        }
    }
}
