// Stand-in for Rewired's Control Mapper (Rewired.UI.ControlMapper.ControlMapper) as the game modified it (optionsMenuGo).
using UnityEngine;

namespace Rewired.UI.ControlMapper
{
    // The remapping screens are not drawn: the mapper opens, and closes on the cancel action.
    public class ControlMapper : MonoBehaviour
    {
        [SerializeField] string _cancelAction = "UIBack";
        public GameObject optionsMenuGo;
        public bool isOpen { get; private set; }

        public void Open() => isOpen = true;

        public void Close(bool save)
        {
            if (!isOpen) return;
            isOpen = false;
            if (optionsMenuGo != null) optionsMenuGo.SetActive(true);
        }

        void Update()
        {
            if (isOpen && ReInput.players.GetPlayer(0).GetButtonDown(_cancelAction)) Close(true);
        }
    }
}
