// Stand-in for Rewired's Control Mapper (Rewired.UI.ControlMapper.ControlMapper) as modified by the game, which hands
// it the options menu to show again on closing (optionsMenuGo). Remapping screens are not drawn; the mapper opens,
// and closes on the cancel action.
using UnityEngine;

namespace Rewired.UI.ControlMapper
{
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
