using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TweenLauncher : MonoBehaviour
{
    [SerializeField]
    public List<TweenSequencer> tweensToLaunch; //Las secuencias que puede lanzar

    [SerializeField]
    private bool launchSequencesOnStart;
    [SerializeField]
    private bool launchSequencesOnEnable;

    private void Start()
    {
        if (launchSequencesOnStart == true)
        {
            LaunchSequences();
        }
    }

    /// <summary>
    /// Unity calls OnEnable before Start. With both flags set, the sequences start on enable and
    /// again at Start on first activation.
    /// </summary>
    private void OnEnable()
    {
        if (launchSequencesOnEnable == true)
        {
            LaunchSequences();
        }
    }

    /// <summary>
    /// Lanza todas las Sequencias
    /// </summary>
    public void LaunchSequences()
    {
        for (int i = 0; i < tweensToLaunch.Count; i++) 
        {
            tweensToLaunch[i].StartSequence();
        }
    }

    /// <summary>
    /// Lanza la sequencia deseada
    /// </summary>
    /// <param name="sequence"></param>
    public void LaunchSequence(int sequence)
    {
        // sequence must be a valid index into tweensToLaunch.
        tweensToLaunch[sequence].StartSequence();
    }

    /// <summary>
    /// Añade una nueva sequencia
    /// </summary>
    /// <param name="newTween"></param>
    public void AddNewOne(TweenSequencer newTween)
    {
        // The added sequence is not started; call LaunchSequences or LaunchSequence afterwards.
        tweensToLaunch.Add(newTween);
    }
}
