using System.Runtime.CompilerServices;
using UnityEngine;

namespace ZaltaVio.Runtime.Utils.Extensions
{
  /**
   * GameObject related extension methods.
   */
  public static class GameObjectExtensions
  {
    /**
    * Gets the first component of type T that is either attached to this <see cref="GameObject"/> or it's parents.
    */
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T GetComponentInParent<T>(this GameObject go)
    {
      // Instance methods take precedence over extensions, so this calls Unity's
      // Component.GetComponentInParent, not the overload below.
      return go.transform.GetComponentInParent<T>();
    }

    /**
    * Gets the first component of type T that is either attached to this <see cref="Transform"/> or one of it's parent's <see cref="GameObject"/>.
    */
    public static T GetComponentInParent<T>(this Transform t)
    {
      while (t != null)
      {
        // The search starts at t itself and returns default if nothing is found up to the root.
        if (t.TryGetComponent(out T comp))
          return comp;

        t = t.parent;
      }

      return default;
    }

    /**
     * Destroy all our game object's children.
     */
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void DestroyAllChildren(this GameObject go)
    {
      DestroyAllChildren(go.transform);
    }

    /**
     * Destroy all the children of this transform.
     */
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void DestroyAllChildren(this Transform t)
    {
      // Destroy is deferred to the end of the frame, so childCount stays constant and every child
      // is visited.
      for (int i = 0; i < t.childCount; i++)
        UnityEngine.Object.Destroy(t.GetChild(i).gameObject);
    }
  }
}
