/*
 * Credits panel coroutine that fades two logos and two texts in, holds them, then fades them out.
 * Separate gradients give colour over progress for the fade-in and fade-out. The logos share one
 * colour and the texts share another. Progress t moves at a fixed rate per second: fade-in lasts 1
 * / 0.4 = 2.5 s, the hold 1.5 s, and fade-out 1 / 0.6 ≈ 1.67 s.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Credits.Panels
{
    public class CreditsPanel_Teams : CreditsPanelBehaviour
    {
        #region Variables

        /// <summary>
        /// Fraction of the fade completed per second of scaled time.
        /// </summary>
        private const float FADE_IN_SPEED = 0.4f;
        private const float SHOW_TIME = 1.5f;
        private const float FADE_OUT_SPEED = 0.6f;

        [SerializeField] private Image _imgLogoDrabevia;
        [SerializeField] private TMP_Text _textDrabevia;
        [SerializeField] private Image _imgLogoRalrirel;
        [SerializeField] private TMP_Text _textRalrirel;

        [Header("Fade-in")]
        [SerializeField] private Gradient _gradientLogosFadeIn;
        [SerializeField] private Gradient _gradientTextsFadeIn;

        [Header("Fade-out")]
        [SerializeField] private Gradient _gradientLogosFadeOut;
        [SerializeField] private Gradient _gradientTextsFadeOut;

        #endregion


        #region Methods

        public override IEnumerator DoPanel()
        {
            // Start colours are applied before the first yield so nothing is drawn with the
            // colours set on the prefab.
            ApplyLogoColor(_gradientLogosFadeIn.Evaluate(0.0f));
            ApplyTextColor(_gradientTextsFadeIn.Evaluate(0.0f));

            // One WaitForEndOfFrame instance is reused for every frame instead of allocating a new
            // one each time.
            var waitFrame = new WaitForEndOfFrame();
            yield return waitFrame;

            var t = 0.0f;
            while (t < 1.0f)
            {
                t += FADE_IN_SPEED * Time.deltaTime;
                // Clamping lands t exactly on 1, so the final gradient colour is applied and the
                // loop exits. Fade-out below relies on t starting at exactly 1.
                t = Mathf.Clamp01(t);

                ApplyLogoColor(_gradientLogosFadeIn.Evaluate(t));
                ApplyTextColor(_gradientTextsFadeIn.Evaluate(t));

                yield return waitFrame;
            }

            yield return new WaitForSeconds(SHOW_TIME);

            while (t > 0.0f)
            {
                t -= FADE_OUT_SPEED * Time.deltaTime;
                t = Mathf.Clamp01(t);

                // Evaluated at 1 - t, so the fade-out gradient runs from its start to its end as t
                // falls from 1 to 0.
                ApplyLogoColor(_gradientLogosFadeOut.Evaluate(1.0f - t));
                ApplyTextColor(_gradientTextsFadeOut.Evaluate(1.0f - t));

                yield return waitFrame;
            }
        }

        #endregion
        
        
        #region Private methods
        
        private void ApplyLogoColor(Color col)
        {
            _imgLogoDrabevia.color = col;
            _imgLogoRalrirel.color = col;
        }

        private void ApplyTextColor(Color col)
        {
            _textDrabevia.color = col;
            _textRalrirel.color = col;
        }
        
        #endregion
    }
}
