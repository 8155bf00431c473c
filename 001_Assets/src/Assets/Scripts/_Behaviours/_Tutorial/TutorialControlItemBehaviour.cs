/*
 * Fills one control hint row with a localized description and a sprite taken from a
 * TutorialControlItemEntity.
 */
using UnityEngine.UI;
using UnityEngine;
using TMPro;

namespace Tutorial
{
    public class TutorialControlItemBehaviour : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI controlText;
        [SerializeField] private Image controlImage;
        
        public void Init(TutorialControlItemEntity tutorialControlEntity)
        {
            controlText.text = LocalizationManager.GetLocalizedValue(tutorialControlEntity.controlDescriptionID, controlText);
            controlImage.sprite = tutorialControlEntity.controlSprite;
        }
    }
}
