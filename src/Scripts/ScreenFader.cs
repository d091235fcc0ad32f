/*
 * Coroutines step a CanvasGroup's alpha by rate once per frame until it reaches 1 or 0. With rate
 * 0 the loops never end.
 */
using UnityEngine;
using System.Collections;

public class ScreenFader : MonoBehaviour
{
    public enum TransitionType { FadeIn, FadeOut }

    public CanvasGroup TransitionScreen;
    public bool CanTransition;
    public float rate;

    public IEnumerator FadeIn()
    {
        while (TransitionScreen.alpha < 1)
        {
            TransitionScreen.alpha += rate;
            yield return null;
        }
    }

    public IEnumerator FadeOut()
    {
        while (TransitionScreen.alpha > 0)
        {
            TransitionScreen.alpha -= rate;
            yield return null;
        }
    }

    public IEnumerator FadeInandOut()
    {
        // Yielding the nested enumerator makes FadeIn finish before FadeOut starts.
        yield return FadeIn();
        yield return FadeOut();
    }
}
