/*
 * Rename popup for a pilot. RequestPilotName stores the callback, sets the portrait, puts the base
 * name in the placeholder and the current name in the field, and rebinds both buttons. Confirm
 * reports Success with the field text; cancel reports Cancel with a null name.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu
{
    public class PilotCustomizeNamePopup : MonoBehaviour
    {
        public enum Result
        {
            Success,
            Reset,
            Cancel,
        }

        /// <summary>
        /// Receives the outcome and the typed name. The name is null when the result is Cancel.
        /// </summary>
        public delegate void NameRequestCallback(Result result, string customName);

        [SerializeField] private Image _imgPilotPortrait;
        [SerializeField] private TMP_InputField _textField;
        [SerializeField] private TMP_Text _textFieldPlaceholder;
        [SerializeField] private Button _btnConfirm;
        [SerializeField] private Button _btnCancel;

        /// <summary>
        /// Replaced on every request, so only the latest requester gets the result.
        /// </summary>
        private NameRequestCallback _callback;

        public void RequestPilotName(string pilotId, string basePilotName, string currentPilotName, NameRequestCallback callback)
        {
            _callback = callback;
            _imgPilotPortrait.sprite = RepresentationPool.instance.GetPilotBigUISprites(pilotId);
            _textFieldPlaceholder.SetText(basePilotName);
            _textField.text = currentPilotName;

            // Listeners are cleared before binding so that repeated requests don't fire handlers
            // twice.
            _btnConfirm.onClick.RemoveAllListeners();
            _btnConfirm.onClick.AddListener(OnConfirmButton);

            _btnCancel.onClick.RemoveAllListeners();
            _btnCancel.onClick.AddListener(OnCancelButton);
        }

        private void OnConfirmButton()
        {
            _callback(Result.Success, _textField.text);
        }

        private void OnCancelButton()
        {
            _callback(Result.Cancel, null);
        }
    }
}
