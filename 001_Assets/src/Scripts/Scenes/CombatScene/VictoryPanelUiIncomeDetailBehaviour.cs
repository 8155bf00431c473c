/*
 * Formats one income row of the victory panel from a localized template with $NUMBER$ and $VALUE$
 * placeholders.
 */
using TMPro;
using UnityEngine;

namespace UI.InLevelBehaviours
{
    public class VictoryPanelUiIncomeDetail : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI _textComponent;

        [SerializeField] private string _formatString;

        /// <summary>
        /// Localizes the template, fills $NUMBER$ and stores the result back in _formatString. A
        /// second call would therefore look up the already localized text as a key.
        /// </summary>
        public void Init(int _detailValue)
        {
            gameObject.SetActive(true);
            _formatString = LocalizationManager.GetLocalizedValue(_formatString, _textComponent);

            _formatString = _formatString.Replace("$NUMBER$", _detailValue.ToString());

            SetIncomeValue(0);
        }

        /// <summary>
        /// Fills $VALUE$ with the amount and a sprite tag. Before Init, the serialized template is
        /// used as it is.
        /// </summary>
        public void SetIncomeValue(int _value)
        {
            _textComponent.text = _formatString.Replace("$VALUE$", $"{_value} <sprite=7>");
        }
    }
}
