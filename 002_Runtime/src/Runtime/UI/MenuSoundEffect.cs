/*
 * Empty MonoBehaviour with no fields or behavior of its own.
 */
using UnityEngine;

namespace BraraVio.Unity.Runtime.UI
{
    internal class MenuSoundEffect : MonoBehaviour
    {
    }
}
