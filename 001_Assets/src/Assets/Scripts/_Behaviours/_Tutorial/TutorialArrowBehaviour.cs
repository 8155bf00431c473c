/*
 * Positions a UI arrow that points at a tutorial target, which is either a UI element or a point
 * in the world. InitUI or InitInWorld has to run first, and Update then moves the arrow each frame
 * in the mode that was chosen. In UI mode the arrow slides from the tutorial panel's control
 * layout to a spot beside the target, then bobs along the offset direction. In world mode it
 * follows the point's screen projection and bobs vertically. When neither mode has a target, the
 * arrow destroys its own GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Tutorial
{
    public class TutorialArrowBehaviour : MonoBehaviour
    {
        [SerializeField] private float arrowAnimationVelocity;
        [SerializeField] private float arrowAnimationAmplitude;
        [SerializeField] private float arrowOffset;
        /// <summary>
        /// Duration in seconds of the slide-in from the panel. With zero, the first division in
        /// UIArrowMovement is 0/0, which gives NaN; NaN is never below 1, so the slide is skipped
        /// and the arrow goes straight to bobbing.
        /// </summary>
        [SerializeField] private float initialAnimationTime;

        private float initialAnimationTimeElapsed = 0f;
        private Transform tutorialPanelTransform;
        private RectTransform arrowRectTransform;
        private RectTransform aimRectTransform;
        /// <summary>
        /// Displacement from the target's pivot to the arrow's rest point, set in InitUI from the
        /// edge of the target rect on the side the arrow sits.
        /// </summary>
        private Vector3 offset;

        private bool isInWorld = false;
        private Vector3 inWorldPosition;
        private Camera currentCamera;

        public void InitUI(RectTransform _aimRectTransform, Directions _currentRotation,
            TutorialPanelUI _tutorialPanel)
        {
            isInWorld = false;
            arrowRectTransform = GetComponent<RectTransform>();
            aimRectTransform = _aimRectTransform;
            // Each direction puts the arrow just past one edge of the target rect, in the rect's
            // local units. For example, up with rect.yMin -50 and arrowOffset 20 gives an offset
            // of (0, -70, 0), below the target. A value not listed here keeps the previous offset.
            switch (_currentRotation)
            {
                case Directions.up:
                    offset = new Vector3(x: 0, y: aimRectTransform.rect.yMin - arrowOffset, z: 0);
                    break;
                case Directions.down:
                    offset = new Vector3(x: 0, y: aimRectTransform.rect.yMax + arrowOffset, z: 0);
                    break;
                case Directions.left:
                    offset = new Vector3(x: aimRectTransform.rect.xMax + arrowOffset, y: 0, z: 0);
                    break;
                case Directions.right:
                    offset = new Vector3(x: aimRectTransform.rect.xMin - arrowOffset, y: 0, z: 0);
                    break;
            }
            tutorialPanelTransform = _tutorialPanel.GetCurrentControlsLayoutTransform();
            // Turns the arrow by 90 degrees per step of the enum's integer value, so it faces the
            // side chosen above.
            arrowRectTransform.rotation = Quaternion.Euler(x: 0, y: 0, z: 90 * (int) _currentRotation);
        }

        public void InitInWorld(Vector3 _inWorldPosition)
        {
            isInWorld = true;
            arrowRectTransform = GetComponent<RectTransform>();
            this.currentCamera = Camera.main;
            inWorldPosition = _inWorldPosition;
        }

        private void Update()
        {
            if (isInWorld)
            {
                InWorldArrowMovement();
            }
            else if (aimRectTransform != null)
            {
                UIArrowMovement();
            }
            else
            {
                // Reached when the arrow is not in world mode and the UI target is null or has
                // been destroyed, since Unity's == null also matches destroyed objects.
                Destroy(gameObject);
            }
        }

        private void InWorldArrowMovement()
        {
            // Camera.main is retried every frame until a camera exists, and the arrow stays where
            // it is until then.
            if (currentCamera == null)
            {
                currentCamera = Camera.main;
                if (currentCamera == null)
                {
                    return;
                }
            }
            // Adds a cosine term of arrowAnimationAmplitude to the screen projection, so the arrow
            // bobs up and down at arrowAnimationVelocity radians per second.
            this.arrowRectTransform.position = currentCamera.WorldToScreenPoint(inWorldPosition) +
                                               Vector3.up * arrowAnimationAmplitude *
                                               Mathf.Cos(Time.time * arrowAnimationVelocity);
        }

        private void UIArrowMovement()
        {
            if (arrowRectTransform != null)
            {
                // If it is initial movement
                var animationAdvance = initialAnimationTimeElapsed / initialAnimationTime;
                // Progress runs from 0 to 1 over initialAnimationTime. For example, with 0.5 s and
                // 0.25 s elapsed it is 0.5, halfway between the panel and the end point.
                if (animationAdvance < 1f)
                {
                    // The end point lies one extra unit along the offset direction, beyond the
                    // rest point.
                    var endPosition = aimRectTransform.position + offset + offset.normalized;
                    arrowRectTransform.position = Vector3.Lerp(tutorialPanelTransform.position, endPosition,
                        animationAdvance);
                    initialAnimationTimeElapsed += Time.deltaTime;
                }
                else
                {
                    // After the slide, the arrow swings around the rest point along the offset
                    // direction by plus or minus arrowAnimationAmplitude.
                    arrowRectTransform.position = aimRectTransform.position + offset + offset.normalized *
                        arrowAnimationAmplitude * Mathf.Cos(Time.time * arrowAnimationVelocity);
                }
            }
        }
    }
}
