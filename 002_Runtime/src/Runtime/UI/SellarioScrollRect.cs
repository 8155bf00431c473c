using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BraraVio.Unity.Runtime.UI
{
    /// <summary>
    /// Primarily used for character picker, color matching picker, etc, as the content of the scroll
    /// rect automatically scrolls to the selected Element.
    /// </summary>
    public class SellarioScrollRect : ScrollRect
    {
        [System.NonSerialized] private GameObject _selectedGO;

        public int VisibleRows = 7; // number of rows of the selection UI, when in scrolling mode
        public int ColumnCount = 1; // number of items per row, when in scrolling mode

        protected override void Awake()
        {
            base.Awake();
            scrollSensitivity = 10;
        }

        public void Update()
        {
            if (EventSystem.current == null)
                return;

            var newSelection = EventSystem.current.currentSelectedGameObject;

            // Acts only when the selection changes to a non-null object. Clearing the selection
            // still updates the stored one, so reselecting the same item scrolls again.
            if (newSelection != _selectedGO && newSelection != null)
            {
                //Find the index of the selected button, scroll to if needed
                Transform selectionParent = GetSelectionParent(newSelection.transform);
                if (selectionParent != null)
                {
                    var index = selectionParent.GetSiblingIndex();
                    var row = (int) index % ColumnCount;
                    // Integer division by ColumnCount, which must be nonzero. For example,
                    // ColumnCount 3 and index 7 give 2, and 10 children give 3 rows, since a
                    // partial last row is dropped.
                    var col = (int) index / ColumnCount;
                    var totalRows = (int) content.transform.childCount / ColumnCount;

                    MoveScrollBar(col, totalRows, VisibleRows);
                }
            }

            _selectedGO = newSelection;
        }

        private Transform GetSelectionParent(Transform trans)
        {
            while (trans != null)
            {
                if (trans.parent == null)
                    break;

                if (trans.parent == content.transform)
                    return trans;

                trans = trans.parent;
            }

            return null;
        }

        private void MoveScrollBar(int index, float totalCount, int visibleOnView)
        {
            float halfVisible = visibleOnView * 0.5f;
            float t = 0;

            if (index < halfVisible)
                t = 0;
            else if (index > totalCount - 1 - halfVisible)
                t = 1;
            else
            {
                // For example, VisibleRows 7, 20 rows and index 10 give (10 - 3.5) / 12 ≈ 0.54, so
                // the scrollbar gets 0.46, since value 1 is the top.
                t = (index - halfVisible) / (totalCount - 1 - visibleOnView);
                t = Mathf.Clamp(t, 0, 1);
            }

            verticalScrollbar.value = 1 - t;
        }
    }
}
