/*
 * Pins a UI rect over a character; Init must run before Update, which dereferences the stored
 * character every frame.
 */
using UnityEngine;

using Characters;

namespace UI
{
    public class RootedText : MonoBehaviour
    {
        [SerializeField] private Vector3 textOffset;
        [SerializeField] private RectTransform rectTransform;

        private CharacterBehaviour myCharacterBehaviour;

        public virtual void Init(CharacterBehaviour _myCharacterBehaviour)
        {
            myCharacterBehaviour = _myCharacterBehaviour;
            gameObject.SetActive(true);
        }

        void Update()
        {
            // The offset is added in world space, then the level camera projects the point to
            // screen pixels.
            rectTransform.position = myCharacterBehaviour.currentLevelReferences.currentCameraBehaviour.cameraComponent.WorldToScreenPoint(myCharacterBehaviour.flagPositionReferenceTransform.position + textOffset);
        }
    }
}
