/*
 * Creates a GameObject with the given name, adds a component of type T and returns it; the second
 * overload first parents the object under the given transform.
 */
using UnityEngine;

namespace BraraVio.Unity.Runtime.Utils
{
  public static class SellarioGameObject
  {
    public static T Instantiate<T>(string name) where T : Component
    {
      return new GameObject(name).AddComponent<T>();
    }

    public static T Instantiate<T>(string name, Transform parent) where T : Component
    {
      GameObject go = new GameObject(name);
      go.transform.SetParent(parent);

      return go.AddComponent<T>();
    }
  }
}
