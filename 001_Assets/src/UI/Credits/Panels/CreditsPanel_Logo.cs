/*
 * Plays the credits logo sequence: the logo and subtitle fade in through their gradients, hold,
 * and then fade out through separate gradients. At these speeds the fade-in takes 2.5 seconds, the
 * hold 1.5 seconds and the fade-out about 1.67 seconds, all in scaled time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Credits.Panels
{
    public class CreditsPanel_Logo : CreditsPanelBehaviour
    {
        private const float FADE_IN_SPEED = .4f;
        private const float SHOW_TIME = 1.5f;
        private const float FADE_OUT_SPEED = .6f;

        [SerializeField] private Image _imgLogo;
        [SerializeField] private Image _imgSubtitle;

        [Header("Fade-in")][SerializeField] private Gradient _gradientLogoFadeIn;
        [SerializeField] private Gradient _gradientSubtitleFadeIn;

        [Header("Fade-out")][SerializeField] private Gradient _gradientLogoFadeOut;
        [SerializeField] private Gradient _gradientSubtitleFadeOut;

        public override IEnumerator DoPanel()
        {
            // The starting colors are applied before the first frame wait, so the images never
            // show their previous colors.
            _imgLogo.color = _gradientLogoFadeIn.Evaluate(0);
            _imgSubtitle.color = _gradientSubtitleFadeIn.Evaluate(0);

            var waitFrame = new WaitForEndOfFrame();
            yield return waitFrame;
            float t = 0;
            while (t < 1)
            {
                t += FADE_IN_SPEED * Time.deltaTime;
                t = Mathf.Clamp01(t);
                _imgLogo.color = _gradientLogoFadeIn.Evaluate(t);
                _imgSubtitle.color = _gradientSubtitleFadeIn.Evaluate(t);
                yield return waitFrame;
            }

            yield return new WaitForSeconds(SHOW_TIME);

            // Here t falls from 1 to 0, so Evaluate(1 - t) runs each fade-out gradient from its
            // start to its end.
            while (t > 0)
            {
                t -= FADE_OUT_SPEED * Time.deltaTime;
                t = Mathf.Clamp01(t);
                _imgLogo.color = _gradientLogoFadeOut.Evaluate(1 - t);
                _imgSubtitle.color = _gradientSubtitleFadeOut.Evaluate(1 - t);
                yield return waitFrame;
            }
        }
    }
}
