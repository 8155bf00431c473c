/*
 * Makes a RectTransform fill its parent. It is parented without keeping its world position, given
 * anchors at the parent's corners with zero anchored position and size delta and a centred pivot,
 * then parented again with the default setting.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace ZaltaVio.Runtime.Utils.Extensions
{
  public static class RectTransformExtensions
  {
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void StretchToParentSize(this RectTransform rect)
    {
      RectTransform parent = rect.parent.GetComponent<RectTransform>();

      StretchToParentSize(rect, parent);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void StretchToParentSize(this RectTransform rect, RectTransform parent)
    {
      rect.transform.SetParent(parent, false);
      rect.anchoredPosition = Vector2.zero;
      rect.anchorMin = Vector2.zero;
      rect.anchorMax = Vector2.one;
      rect.pivot = new Vector2(0.5f, 0.5f);
      rect.sizeDelta = Vector2.zero;

      rect.transform.SetParent(parent);
    }
  }
}
