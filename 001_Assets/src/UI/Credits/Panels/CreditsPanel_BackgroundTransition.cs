/*
 * Fades the credits background image from fully opaque to fully transparent at 0.3 alpha per
 * second, which takes about 3.3 seconds of scaled time, and keeps its RGB color.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Credits.Panels
{
    public class CreditsPanel_BackgroundTransition : CreditsPanelBehaviour
    {
        [SerializeField] private Image _imgBackground;
        private const float FADE_SPEED = .3f;

        public override IEnumerator DoPanel()
        {
            var waitFrame = new WaitForEndOfFrame();
            yield return waitFrame;
            // Alpha always starts at 1, whatever the image showed before. The clamp makes the last
            // frame land exactly on 0, which ends the loop.
            float t = 1;
            Color cached = _imgBackground.color;
            while (t > 0)
            {
                t -= FADE_SPEED * Time.deltaTime;
                t = Mathf.Clamp01(t);
                cached.a = t;
                _imgBackground.color = cached;
                yield return waitFrame;
            }
        }
    }
}
