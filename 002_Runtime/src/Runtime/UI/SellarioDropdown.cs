/*
 * Extends the TextMeshPro dropdown so each selection state swaps in its own sprite, and optionally
 * its own image tint and label color. Awake forces sprite-swap mode and applies the current state
 * at once. OnEnable finds the label and image when none were assigned and seeds the default
 * sprite. Every state change goes through DoStateTransition, which picks the sprite, text color
 * and tint for the state and hands them to DoTransition. The two Use flags decide whether
 * per-state colors or the single base colors are written.
 */
using BraraVio.Unity.Runtime.Common.Logging;
using UnityEngine;
using UnityEngine.UI;

namespace BraraVio.Unity.Runtime.UI
{
    public class SellarioDropdown : TMPro.TMP_Dropdown
    {
        /// <summary>
        /// If left unassigned, the label is looked up among children in OnEnable and again on each
        /// transition.
        /// </summary>
        [SerializeField] public TMPro.TMP_Text text;
        /// <summary>
        /// Per-state label colors apply only when UseTextColor is set; otherwise BaseTextColor is
        /// used in every state.
        /// </summary>
        [SerializeField] public Color DefaultTextColor = Color.black;
        [SerializeField] public Color HighlightedTextColor = Color.black;
        [SerializeField] public Color PressedTextColor = Color.black;
        [SerializeField] public Color SelectedTextColor = Color.black;
        [SerializeField] public Color DisabledTextColor = Color.black;
        [SerializeField] public Color BaseTextColor = Color.black;


        /// <summary>
        /// A sprite left unassigned makes the image show no sprite in that state. DefaultSprite is
        /// the one exception: OnEnable fills it from the image when it has to find the image
        /// itself.
        /// </summary>
        [Header("Sprites")]
        // The sprite too be used for the buttons normal state
        [SerializeField] public Sprite DefaultSprite;

        // The sprite too be used for the buttons highlighted state
        [SerializeField] public Sprite HighlightedSprite;

        // The sprite too be used for the buttons pressed state
        [SerializeField] public Sprite PressedSprite;

        // The sprite too be used for the buttons selected state
        [SerializeField] public Sprite SelectedSprite;

        // The sprite too be used for the buttons disabled state
        [SerializeField] public Sprite DisabledSprite;

        [Header("Text Colors")]
        [SerializeField] public bool UseTextColor = false;

        /// <summary>
        /// Per-state tints apply only with UseSpriteTint; otherwise BaseTint is written to the
        /// image color in every state.
        /// </summary>
        [Header("Tints")]
        [SerializeField] public bool UseSpriteTint = false;
        [SerializeField] public Color DefaultTint = Color.white;
        [SerializeField] public Color HighlightedTint = Color.white;
        [SerializeField] public Color PressedTint = Color.white;
        [SerializeField] public Color SelectedTint = Color.white;
        [SerializeField] public Color DisabledTint = Color.white;
        [SerializeField] public Color BaseTint = Color.white;

        protected override void Awake()
        {
            base.Awake();

            // Set after base.Awake, so the inspector's transition choice is replaced by sprite
            // swap.
            base.transition = Transition.SpriteSwap;
            // Applies the current state instantly so the first shown frame already has the right
            // sprite and colors.
            UpdateGraphics();
        }

        protected override void OnEnable()
        {
            if (text == null)
                text = transform.GetComponentInChildren<TMPro.TMP_Text>();

            // An Image is looked up on this object only when no target graphic was assigned. The
            // default sprite is then either taken from that Image or pushed onto it.
            if (targetGraphic == null)
            {
                targetGraphic = GetComponent<Image>();

                if (targetGraphic != null)
                {
                    // An unset DefaultSprite adopts whatever sprite the image already had; a set
                    // one overrides it.
                    if (DefaultSprite == null)
                        DefaultSprite = image.sprite;
                    else
                        image.sprite = DefaultSprite;
                }
            }

            // Runs last, so any state transition the base class triggers already has the label and
            // image resolved.
            base.OnEnable();
        }

        public void UpdateGraphics()
        {
            // The transition is instant, with no fade, using Selectable's current state.
            DoStateTransition(currentSelectionState, true);
        }

        protected void Update()
        {
        }

        protected override void DoStateTransition(Selectable.SelectionState state, bool instant)
        {
            // An object inactive in the hierarchy gets no update here; its visuals change only on
            // a later transition while active.
            if (!gameObject.activeInHierarchy)
                return;

            Sprite spr;
            Color textCol, tintCol;

            switch (state)
            {
                case Selectable.SelectionState.Normal:
                    spr = DefaultSprite;
                    textCol = DefaultTextColor;
                    tintCol = DefaultTint;
                    break;
                case Selectable.SelectionState.Highlighted:
                    spr = HighlightedSprite;
                    textCol = HighlightedTextColor;
                    tintCol = HighlightedTint;
                    break;
                case Selectable.SelectionState.Pressed:
                    spr = PressedSprite;
                    textCol = PressedTextColor;
                    tintCol = PressedTint;
                    break;
                case Selectable.SelectionState.Selected:
                    spr = SelectedSprite;
                    textCol = SelectedTextColor;
                    tintCol = SelectedTint;
                    break;
                case Selectable.SelectionState.Disabled:
                    spr = DisabledSprite;
                    textCol = DisabledTextColor;
                    tintCol = DisabledTint;
                    break;
                // Any unlisted state looks the same as Normal.
                default:
                    spr = DefaultSprite;
                    textCol = DefaultTextColor;
                    tintCol = DefaultTint;
                    break;
            }

            DoTransition(spr, textCol, tintCol);
        }

        private void DoTransition(Sprite spr, Color textCol, Color tintCol)
        {
            if (targetGraphic != null)
            {
                // image is the target graphic seen as an Image; a null sprite is assigned as-is.
                image.sprite = spr;
                if (UseSpriteTint)
                    targetGraphic.color = tintCol;
                else
                    targetGraphic.color = BaseTint;
            }
            else
            {
                SellarioLogger.LogError("SellarioDropdown needs an image to work properly!");
            }

            // Retrying the lookup here means a missing label is reported on every transition, not
            // just once.
            if (text == null)
                text = transform.GetComponentInChildren<TMPro.TMP_Text>();

            if (text != null)
            {
                if (UseTextColor)
                    text.color = textCol;
                else
                    text.color = BaseTextColor;
            }
            else
            {
                SellarioLogger.LogError("SellarioDropdown needs an text to work properly!");
            }
        }
    }
}
