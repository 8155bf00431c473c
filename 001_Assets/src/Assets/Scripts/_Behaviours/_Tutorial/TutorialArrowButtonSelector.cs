/*
 * Registers this object in the tutorial manager's arrowRectTransforms under objectiveKey, so an
 * arrow can later be aimed at it. Nothing is registered when there is no tutorial manager.
 */
using UnityEngine;

namespace Tutorial
{
    public class TutorialArrowButtonSelector : MonoBehaviour
    {
        [SerializeField] private string objectiveKey;

        public RectTransform rectTransform;
        public Directions arrowDirection;

        private void Awake()
        {
            Init();
        }

        public void Init()
        {
            if (MasterController.Instance.tutorialManager != null)
            {
                // An existing entry under the same key is removed first so the Add below does not
                // hit a duplicate key. The selector initialised most recently wins.
                if (MasterController.Instance.tutorialManager.MyEntity.arrowRectTransforms
                    .ContainsKey(objectiveKey))
                {
                    MasterController.Instance.tutorialManager.MyEntity.arrowRectTransforms.Remove(objectiveKey);
                }

                MasterController.Instance.tutorialManager.MyEntity.arrowRectTransforms.Add(objectiveKey, this);
            }
        }
    }
}
