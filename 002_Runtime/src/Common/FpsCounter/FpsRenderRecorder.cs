/*
 * Empty component that Unity allows at most once per GameObject.
 */
using UnityEngine;

namespace BraraVio.Unity.Runtime.Common.FpsCounter
{
    [DisallowMultipleComponent]
    public class FpsRenderRecorder : MonoBehaviour
    {
    }
}
