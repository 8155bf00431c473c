/*
 * Plays a credits panel for a group of members. The title, images and name groups fade in
 * together, hold for 1.6 seconds and then fade out. Each phase drives the title color, every
 * image's color and only the alpha of each name CanvasGroup, each from its own gradient.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Credits.Panels
{
    public class CreditsPanel_Members : CreditsPanelBehaviour
    {
        private const float FADE_IN_SPEED = .4f;
        private const float SHOW_TIME = 1.6f;
        private const float FADE_OUT_SPEED = .5f;

        [SerializeField] private TMP_Text _title;
        [SerializeField] private Image[] _images;
        [SerializeField] private CanvasGroup[] _names;

        [Header("Fade-in")]
        [SerializeField] private Gradient _titleFadeIn;
        [SerializeField] private Gradient _gradientImagesFadeIn;
        [SerializeField] private Gradient _gradientNamesFadeIn;

        [Header("Fade-out")]
        [SerializeField] private Gradient _titleFadeOut;
        [SerializeField] private Gradient _gradientImagesFadeOut;
        [SerializeField] private Gradient _gradientNamesFadeOut;

        public override IEnumerator DoPanel()
        {
            _title.color = _titleFadeIn.Evaluate(0);

            // The names take only the gradient's alpha, because a CanvasGroup has no color. The
            // images take the full color.
            ApplyNamesAlpha(_gradientNamesFadeIn.Evaluate(0).a);
            ApplyImagesColor(_gradientImagesFadeIn.Evaluate(0));

            var waitFrame = new WaitForEndOfFrame();
            yield return waitFrame;

            // At 0.4 per second, the fade-in takes 2.5 seconds of scaled time.
            float t = 0;
            while (t < 1)
            {
                t += FADE_IN_SPEED * Time.deltaTime;
                t = Mathf.Clamp01(t);

                _title.color = _titleFadeIn.Evaluate(t);

                ApplyNamesAlpha(_gradientNamesFadeIn.Evaluate(t).a);
                ApplyImagesColor(_gradientImagesFadeIn.Evaluate(t));
                yield return waitFrame;
            }

            yield return new WaitForSeconds(SHOW_TIME);

            // The fade-out steps t down by 0.5 per second, which takes about 2 seconds. Each
            // gradient is read with 1 - t, so it plays from its start to its end.
            while (t > 0)
            {
                t -= .5f * Time.deltaTime;
                t = Mathf.Clamp01(t);
                _title.color = _titleFadeOut.Evaluate(1 - t);
                ApplyNamesAlpha(_gradientNamesFadeOut.Evaluate(1 - t).a);
                ApplyImagesColor(_gradientImagesFadeOut.Evaluate(1 - t));
                yield return waitFrame;
            }
        }

        /// <summary>
        /// Gives every name group the same alpha; an empty array leaves nothing to do.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ApplyNamesAlpha(float alpha)
        {
            int namesLength = _names.Length;
            for (int i = 0; i < namesLength; i++)
            {
                _names[i].alpha = alpha;
            }
        }

        /// <summary>
        /// Assigns one shared color to every image, replacing any per-image tint set in the editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ApplyImagesColor(Color col)
        {
            int imagesLength = _images.Length;
            for (int i = 0; i < imagesLength; i++)
            {
                _images[i].color = col;
            }
        }
    }
}
