/*
 * Scrolls a UI element at a constant velocity in anchored-position units per second. It uses
 * unscaled time, so it keeps moving while the time scale is zero.
 */
using UnityEngine;

namespace UI.Credits
{
    public class CreditsPanelMovingItem : MonoBehaviour
    {
        [SerializeField] private Vector2 _speed;
        private RectTransform _rectTransform;
        private Vector2 _cachedPosition;


        public void Awake()
        {
            _rectTransform = GetComponent<RectTransform>();
            _cachedPosition = _rectTransform.anchoredPosition;
        }

        /// <summary>
        /// The cached position is written back every frame and overrides any other change to
        /// anchoredPosition. For example, a speed of (0, 50) moves the element 50 units up each
        /// second.
        /// </summary>
        private void Update()
        {
            float dt = Time.unscaledDeltaTime;

            _cachedPosition.x += dt * _speed.x;
            _cachedPosition.y += dt * _speed.y;

            _rectTransform.anchoredPosition = _cachedPosition;
        }
    }
}
