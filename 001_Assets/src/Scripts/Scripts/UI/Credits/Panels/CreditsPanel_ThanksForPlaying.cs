/*
 * Credits panel coroutine that fades a title and a set of images in through their own gradients,
 * then holds for SHOW_TIME. It has no fade-out. At 0.3 per second the fade takes about 3.33 s,
 * followed by the 5 s hold.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Credits.Panels
{
    public class CreditsPanel_ThanksForPlaying : CreditsPanelBehaviour
    {
        #region Variables

        private const float FADE_IN_SPEED = 0.3f;
        private const float SHOW_TIME = 5.0f;

        [SerializeField] private TMP_Text _title;
        [SerializeField] private Image[] _images;
        
        [Header("Fade-in")]
        [SerializeField] private Gradient _titleFadeIn;
        [SerializeField] private Gradient _gradientImagesFadeIn;

        #endregion
        
        
        #region Methods

        public override IEnumerator DoPanel()
        {
            // Start colours are applied before the first yield so the first frame already uses the
            // gradients.
            _title.color = _titleFadeIn.Evaluate(0.0f);
            ApplyImagesColor(_gradientImagesFadeIn.Evaluate(0.0f));

            var waitFrame = new WaitForEndOfFrame();
            yield return waitFrame;

            var t = 0.0f;
            while (t < 1.0f)
            {
                t += FADE_IN_SPEED * Time.deltaTime;
                // Clamping stops t exactly at 1, so the last gradient colour is applied before the
                // loop ends.
                t = Mathf.Clamp01(t);

                _title.color = _titleFadeIn.Evaluate(t);
                ApplyImagesColor(_gradientImagesFadeIn.Evaluate(t));

                yield return waitFrame;
            }

            yield return new WaitForSeconds(SHOW_TIME);
        }

        /// <summary>
        /// Gives every image the same colour. An empty array changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ApplyImagesColor(Color col)
        {
            for (var i = 0; i < _images.Length; ++i)
            {
                _images[i].color = col;
            }
        }

        #endregion
    }
}
