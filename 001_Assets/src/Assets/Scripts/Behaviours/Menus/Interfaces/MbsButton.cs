using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace DeckRX.ZaltaVio
{
    /// <summary>
    /// Button that tells when it gains or loses the focus: selected with a controller or hovered with the mouse.
    /// </summary>
    public class MbsButton : Button
    {
        public delegate void MyButtonAction();

        public MyButtonAction onFocusGained;
        public MyButtonAction onFocusLost;

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            onFocusGained?.Invoke();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            base.OnDeselect(eventData);
            onFocusLost?.Invoke();
        }

        public override void OnPointerEnter(PointerEventData eventData)
        {
            base.OnPointerEnter(eventData);
            onFocusGained?.Invoke();
        }

        public override void OnPointerExit(PointerEventData eventData)
        {
            base.OnPointerExit(eventData);
            onFocusLost?.Invoke();
        }
    }
}
