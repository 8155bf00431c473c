/*
 * Base for credits panels, each of which plays its whole sequence as a coroutine returned by
 * DoPanel.
 */
using System.Collections;
using UnityEngine;

namespace UI.Credits
{
    public abstract class CreditsPanelBehaviour : MonoBehaviour
    {
        public abstract IEnumerator DoPanel();
    }
}
