/*
 * Polls the loadable element every frame until IsDone, waits for the end of that frame, then calls
 * OnFinishLoading. The base version marks loading done and destroys the screen, first fading in
 * MasterUI when Init was given true. Nothing starts until Init is called.
 */
using System.Collections;
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
    protected ILoadble loableElement;
    bool hasToFadeIn;
    protected bool isLoaded;
    public void Init(ILoadble _loableElement, bool _hasTofadeIn)
    {
        loableElement = _loableElement;
        hasToFadeIn = _hasTofadeIn;
        StartCoroutine(GetProgress());
    }

    private IEnumerator GetProgress()
    {
        while (!loableElement.IsDone)
        {
            yield return null;
        }

        yield return new WaitForEndOfFrame();
        OnFinishLoading();
    }

    public virtual void OnFinishLoading()
    {
        isLoaded = true;
        DestroyLoadingScreen();
    }

    public void DestroyLoadingScreen()
    {
        if (hasToFadeIn)
        {
            MasterUI.Instance.FadeIn();
        }

        Destroy(gameObject);
    }
}
