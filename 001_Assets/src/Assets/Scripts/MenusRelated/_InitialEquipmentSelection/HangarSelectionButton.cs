using UnityEngine;
using UnityEngine.UI;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu
{
    /// <summary>
    /// A button of a hangar list (pack, pilot, mecha): pressing it shows its info; with a controller, where the panel's
    /// equip button is hidden, pressing it also equips it.
    /// </summary>
    public abstract class HangarSelectionButton : MonoBehaviour
    {
        [SerializeField] private GameObject equippedIcon;

        /// <summary>The panel's button that equips what is highlighted.</summary>
        protected abstract Button EquipButton { get; }

        public abstract void ShowInControllerInfo();

        public void ShowHideEquippedIcon(bool hasToShow)
        {
            equippedIcon.SetActive(hasToShow);
        }

        protected void ListenToPress()
        {
            Button button = GetComponent<Button>();
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(OnButtonPressed);
        }

        private void OnButtonPressed()
        {
            ShowInControllerInfo();

            if (!InputManager.instance.IsControllingWithMouse && EquipButton.interactable)
            {
                EquipButton.onClick.Invoke();
            }
        }
    }
}
