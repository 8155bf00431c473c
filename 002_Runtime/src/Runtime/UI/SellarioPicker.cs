using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace BraraVio.Unity.Runtime.UI
{
    public class SellarioPicker : Selectable
    {
    }


    /// <summary>
    /// Raises focus gained on pointer enter, and raises focus lost only once the cursor has left
    /// the rect's bounds.
    /// </summary>
    public class SellarioPointerHandler : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        [System.Serializable]
        public class FocusEvent : UnityEvent
        {
        }

        [SerializeField] private FocusEvent _onFocusGained = new FocusEvent();

        [SerializeField] private FocusEvent _onFocusLost = new FocusEvent();

        public FocusEvent onFocusGained
        {
            get => _onFocusGained;
            set => _onFocusGained = value;
        }

        public FocusEvent onFocusLost
        {
            get => _onFocusLost;
            set => _onFocusLost = value;
        }

        private readonly Vector3[] _worldCorners = new Vector3[4];
        private RectTransform _rect;
        private bool _hasFocus;
        private bool _panicMode;

        void Awake()
        {
            _hasFocus = false;
            _panicMode = false;
            _rect = transform.GetComponent<RectTransform>();
        }

        void Update()
        {
            // "Panic" mode. When "enlarging" buttons to expose current selection, a button magically
            // expands into the space containing the cursor. This stops the app from seeing that cursor
            // contact, and we can miss a loss-of-focus event from the button's perspective.
            // 
            // We need to explicitly check whether we are still within bounds after that. The naive way
            // would check every frame. Instead we look for pointer events to *stop* happening, then start
            // checking.

            if (_hasFocus && _panicMode)
            {
                _rect.GetWorldCorners(_worldCorners);
                Vector2 mousePos = UnityEngine.Input.mousePosition;
                // Corners 0 and 2 are bottom-left and top-right. Comparing them with mousePosition
                // treats world units as screen pixels, as on a Screen Space - Overlay canvas.
                if (mousePos.x < _worldCorners[0].x || mousePos.x > _worldCorners[2].x ||
                    mousePos.y < _worldCorners[0].y || mousePos.y > _worldCorners[2].y)
                {
                    _hasFocus = false;
                    _onFocusLost.Invoke();
                }
            }
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            _panicMode = false;

            // Enter always turns panic mode off, but raises focus gained only once per focus
            // period.
            if (_hasFocus) return;

            _hasFocus = true;
            _onFocusGained.Invoke();
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            // Exit does not raise focus lost; it only starts the bounds check in Update.
            _panicMode = true;
        }
    }
}
